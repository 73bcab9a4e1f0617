// Stand-in for the game server's API, not the server: the server's own skills, talents, items and
// crafting tables that the mod's recipes name.
namespace Eco.Mods.TechTree
{
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Objects;

    public class ElectronicsSkill
    {
        public static readonly ModificationStrategy MultiplicativeStrategy = new ModificationStrategy();
    }

    public class MechanicsSkill
    {
        public static readonly ModificationStrategy MultiplicativeStrategy = new ModificationStrategy();
    }

    public class ElectronicsFocusedSpeedTalent { }
    public class MechanicsFocusedSpeedTalent { }

    public class CircuitItem : Item { }
    public class EpoxyItem : Item { }
    public class GlassItem : Item { }
    public class GoldFlakesItem : Item { }
    public class HewnLogItem : Item { }
    public class LightBulbItem : Item { }
    public class PlasticItem : Item { }
    public class ServoItem : Item { }
    public class SteelItem : Item { }
    public class SteelHammerItem : HammerItem { }

    public class AssemblyLineObject : WorldObject { }
    public class ElectronicsAssemblyObject : WorldObject { }
    public class MachinistTableObject : WorldObject { }
}
