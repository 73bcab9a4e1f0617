/*
 * Registers the recipe for one sensor chip at the electronics assembly, requiring Electronics
 * level 4. It consumes 50 gold flakes plus 5 each of circuits, epoxy and plastic, all scaled by
 * Electronics. The base craft time of 25 is linked to Electronics and its focused speed talent.
 * The chip it makes is an ingredient in the barrier and both lamp recipes.
 */
namespace Eco.Mods.TechTree
{
    using Eco.Core.Controller;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Skills;
    using Eco.Gameplay.Systems.TextLinks;
    using Eco.World;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;
    using Eco.Gameplay.Components;

    [RequiresSkill(typeof(ElectronicsSkill), 4)]
    public class SensorChipRecipe : Recipe
    {
        public SensorChipRecipe()
        {
            this.Products = new CraftingElement[]
            {
                new CraftingElement<SensorChipItem>(1)
            };

            this.Ingredients = new CraftingElement[]
            {
                new CraftingElement<GoldFlakesItem>(typeof(ElectronicsSkill), 50, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<CircuitItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<EpoxyItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<PlasticItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy)
            };

            this.CraftMinutes = CreateCraftTimeValue(typeof(SensorChipRecipe), Item.Get<SensorChipItem>().UILink(), 25, typeof(ElectronicsSkill), typeof(ElectronicsFocusedSpeedTalent));
            this.Initialize(Localizer.DoStr("Sensor Chip"), typeof(SensorChipRecipe));
            
            // The recipe is added to the electronics assembly's list when this constructor runs.
            CraftingComponent.AddRecipe(typeof(ElectronicsAssemblyObject), this);
        }
    }
}
