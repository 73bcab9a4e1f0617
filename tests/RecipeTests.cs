/*
 * Checks, for each of the four sensor recipes, that a freshly built recipe is listed under its
 * crafting table and makes exactly one product of the expected item type.
 */
namespace SyriTix.Tests
{
    using System;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Items;
    using Eco.Mods.TechTree;
    using Xunit;

    public class RecipeTests
    {
        [Theory]
        [InlineData(typeof(SensorChipRecipe), typeof(ElectronicsAssemblyObject), typeof(SensorChipItem))]
        [InlineData(typeof(SensorTunnelLampRecipe), typeof(AssemblyLineObject), typeof(SensorTunnelLampItem))]
        [InlineData(typeof(SensorStreetLampRecipe), typeof(AssemblyLineObject), typeof(SensorStreetLampItem))]
        [InlineData(typeof(SensorBarrierRecipe), typeof(MachinistTableObject), typeof(SensorBarrierItem))]
        public void RecipeRegistersAtItsTableWithItsProduct(Type recipeType, Type tableType, Type productType)
        {
            var recipe = (Recipe)Activator.CreateInstance(recipeType);

            Assert.Contains(recipe, CraftingComponent.Recipes[tableType]);
            // Assert.Single fails if the recipe has any products beyond the one item.
            Assert.IsType(productType, Assert.Single(recipe.Products).Item);
        }
    }
}
