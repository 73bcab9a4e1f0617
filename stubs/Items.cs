// Stand-in for the game server's API, not the server: items, recipes and skills, written from what
// src/ calls.
namespace Eco.Gameplay.Blocks { }
namespace Eco.Gameplay.Civics.Objects { }
namespace Eco.Gameplay.GameActions { }
namespace Eco.Gameplay.Modules.VehicleControls { }
namespace Eco.Gameplay.Pipes.Gases { }
namespace Eco.Gameplay.Pipes.LiquidComponents { }
namespace Eco.Gameplay.Systems.TextLinks { }

namespace Eco.Gameplay.Items
{
    using System;
    using System.Collections.Generic;
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Eco.Shared.Localization;
    using Eco.Shared.Math;

    public class Item
    {
        private static readonly Dictionary<Type, Item> items = new Dictionary<Type, Item>();

        public Type Type { get { return this.GetType(); } }
        public virtual LocString DisplayName { get { return Localizer.DoStr(this.GetType().Name); } }
        public virtual LocString DisplayDescription { get { return Localizer.DoStr(string.Empty); } }

        /// <summary>
        /// The one instance of an item type.
        /// </summary>
        public static T Get<T>() where T : Item, new()
        {
            if (!items.ContainsKey(typeof(T)))
            {
                items[typeof(T)] = new T();
            }
            return (T)items[typeof(T)];
        }

        /// <summary>
        /// This stub gives back only the display name, whereas the server's UILink wraps the item
        /// in a clickable text link.
        /// </summary>
        public LocString UILink()
        {
            return this.DisplayName;
        }
    }

    public class WorldObjectItem<T> : Item where T : WorldObject, new()
    {
        /// <summary>
        /// The owner uses the item: its object is placed there, facing the given way.
        /// </summary>
        public T Place(User owner, Vector3 position, Quaternion rotation)
        {
            var worldObject = new T();
            worldObject.Place(owner, position, rotation);
            return worldObject;
        }
    }

    public class HammerItem : Item { }

    public class CraftingElement
    {
        public Item Item { get; protected set; }
        public int Quantity { get; protected set; }
    }

    /// <summary>
    /// The constructor taking a skill type and strategy ignores both in this stub and keeps the
    /// quantity as given, whereas the server scales the count with the crafter's skill.
    /// </summary>
    public class CraftingElement<T> : CraftingElement where T : Item, new()
    {
        public CraftingElement(int quantity)
        {
            this.Item = Item.Get<T>();
            this.Quantity = quantity;
        }

        /// <summary>
        /// An ingredient whose count the crafter's skill scales.
        /// </summary>
        public CraftingElement(Type skillType, int quantity, ModificationStrategy strategy) : this(quantity) { }
    }

    public class Recipe
    {
        public CraftingElement[] Products { get; set; }
        public CraftingElement[] Ingredients { get; set; }
        public float CraftMinutes { get; set; }

        /// <summary>
        /// The base minutes; the skill and talents that shorten them are the server's.
        /// </summary>
        protected static float CreateCraftTimeValue(Type recipeType, LocString link, float minutes, Type skillType, params Type[] talentTypes)
        {
            return minutes;
        }

        protected void Initialize(LocString displayName, Type recipeType) { }
    }
}

namespace Eco.Gameplay.Skills
{
    using System;

    [AttributeUsage(AttributeTargets.Class)]
    public class RequiresSkillAttribute : Attribute
    {
        public RequiresSkillAttribute(Type skillType, int level)
        {
            this.SkillType = skillType;
            this.Level = level;
        }

        public Type SkillType { get; }
        public int Level { get; }
    }
}

namespace Eco.Gameplay.DynamicValues
{
    public class ModificationStrategy { }
}

namespace Eco.Gameplay.Housing
{
    public class HousingValue
    {
        public string Category { get; set; }
        public float Val { get; set; }
        public string TypeForRoomLimit { get; set; }
        public float DiminishingReturnPercent { get; set; }
    }
}

namespace Eco.Gameplay.Systems.Tooltip
{
    using System;

    public class TooltipChildrenAttribute : Attribute { }
}
