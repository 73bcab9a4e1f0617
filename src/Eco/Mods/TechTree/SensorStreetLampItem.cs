/*
 * Defines the placeable item for the sensor street lamp and the housing value that both its
 * tooltip and the placed lamp use.
 */
namespace Eco.Mods.TechTree
{
    using Eco.Core.Controller;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Skills;
    using Eco.Gameplay.Systems.TextLinks;
    using Eco.Gameplay.Pipes.LiquidComponents;
    using Eco.World.Blocks;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Systems.Tooltip;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;
    using Eco.Gameplay.Players;
    using Eco.Shared.View;

    [Serialized]
    public class SensorStreetLampItem : WorldObjectItem<SensorStreetLampObject>
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Street Lamp"); } }
        public override LocString DisplayDescription { get { return Localizer.DoStr("An autoswitching street lamp, requires electricity"); } }


        static SensorStreetLampItem()
        {
        }
        
        [TooltipChildren] public HousingValue HousingTooltip { get { return HousingVal; } }
        
        /// <summary>
        /// Builds a new HousingValue on every read: General category, worth 5, counted against the
        /// room's Lights limit with a 0.2 diminishing-return percent. SensorStreetLampObject passes
        /// this same value to its HousingComponent, so the tooltip matches the placed lamp.
        /// </summary>
        [TooltipChildren] public static HousingValue HousingVal => new HousingValue() 
        {
            Category = "General",
            Val = 5,
            TypeForRoomLimit = "Lights",
            DiminishingReturnPercent = 0.2f
        };
    }
}
