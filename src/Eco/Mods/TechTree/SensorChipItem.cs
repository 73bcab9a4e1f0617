namespace Eco.Mods.TechTree
{
    using Eco.Gameplay.Items;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;

    /// <summary>
    /// The sensor that the tunnel lamp, the street lamp and the barrier are built around.
    /// </summary>
    [Serialized]
    public class SensorChipItem : Item
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Chip"); } }
        public override LocString DisplayDescription { get { return Localizer.DoStr("A chip that senses nearby players, used in sensor lamps and barriers"); } }
    }
}
