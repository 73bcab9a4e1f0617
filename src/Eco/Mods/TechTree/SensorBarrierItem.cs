namespace Eco.Mods.TechTree
{
    using Eco.Gameplay.Items;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;

    /// <summary>
    /// Placeable item for the barrier. It is no light, so it has no housing value.
    /// </summary>
    [Serialized]
    public class SensorBarrierItem : WorldObjectItem<SensorBarrierObject>
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Barrier"); } }
        public override LocString DisplayDescription { get { return Localizer.DoStr("An autoswitching barrier with a parking mode, requires electricity"); } }
    }
}
