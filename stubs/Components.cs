// Stand-in for the game server's API, not the server: the components that the mod's objects
// require, written from what src/ calls. Power, the minimap and housing are the server's, so their
// set-up calls only take their values here.
namespace Eco.Gameplay.Components
{
    using System;
    using System.Collections.Generic;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Items;

    public class CreditComponent
    {
        /// <summary>
        /// Set from the object's panel by its owner.
        /// </summary>
        public Currency Currency { get; set; }
        public BankAccount BankAccount { get; set; }

        public void Initialize() { }
    }

    public class CustomTextComponent
    {
        /// <summary>
        /// Set from the object's panel by its owner.
        /// </summary>
        public string Text { get; set; }

        public void Initialize(int maxLength) { }
    }

    public class ElectricPower { }

    public class PowerGridComponent
    {
        /// <summary>
        /// Whether the grid delivers power; the host cuts it.
        /// </summary>
        public bool Powered { get; set; } = true;

        public void Initialize(int radius, ElectricPower powerType) { }
    }

    public class PowerConsumptionComponent
    {
        public void Initialize(float watts) { }
    }

    public class SolidGroundComponent { }

    public class OnOffComponent
    {
        public bool On { get; set; }
    }

    public class HousingComponent
    {
        public void Set(HousingValue value) { }
    }

    public class CraftingComponent
    {
        private static readonly Dictionary<Type, List<Recipe>> recipes = new Dictionary<Type, List<Recipe>>();

        /// <summary>
        /// Each crafting table's type with the recipes made at it.
        /// </summary>
        public static IReadOnlyDictionary<Type, List<Recipe>> Recipes { get { return recipes; } }

        public static void AddRecipe(Type tableType, Recipe recipe)
        {
            if (!recipes.ContainsKey(tableType))
            {
                recipes[tableType] = new List<Recipe>();
            }
            recipes[tableType].Add(recipe);
        }
    }
}

namespace Eco.Gameplay.Components.Auth
{
    using System.Collections.Generic;
    using Eco.Gameplay.Players;

    public class PropertyAuthComponent
    {
        /// <summary>
        /// Users the owner granted full access.
        /// </summary>
        public List<User> FullAccessUsers { get; } = new List<User>();

        public void Initialize() { }
    }
}

namespace Eco.Gameplay.Minimap
{
    public class MinimapComponent
    {
        public void Initialize(string category) { }
    }
}
