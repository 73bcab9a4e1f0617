/*
 * Defines the placeable item for the sensor tunnel lamp and the housing value that its tooltip and
 * the placed lamp share.
 */
namespace Eco.Mods.TechTree
{
    using Eco.Core.Controller;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Skills;
    using Eco.Gameplay.Systems.TextLinks;
    using Eco.World.Blocks;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Systems.Tooltip;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;

    [Serialized]
    public class SensorTunnelLampItem : WorldObjectItem<SensorTunnelLampObject>
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Tunnel Lamp"); } }
        public override LocString DisplayDescription { get { return Localizer.DoStr("An autoswitching tunnel lamp, requires electricity"); } }


        static SensorTunnelLampItem()
        {
        }
       
        [TooltipChildren] public HousingValue HousingTooltip { get { return HousingVal; } }

        /// <summary>
        /// Builds a new HousingValue on each read: General category, worth 4, limited as Lights
        /// with a 0.5 diminishing-return percent. SensorTunnelLampObject applies this same value to
        /// its HousingComponent.
        /// </summary>
        [TooltipChildren] public static HousingValue HousingVal => new HousingValue()
        {
            Category = "General",
            Val = 4,
            TypeForRoomLimit = "Lights",
            DiminishingReturnPercent = 0.5f
        };
    }
}
