/*
 * Registers the recipe for one sensor street lamp at the assembly line, requiring Electronics
 * level 4. It consumes 5 light bulbs, 5 circuits, 5 sensor chips and 10 steel, every amount scaled
 * by Electronics through its multiplicative strategy. The base craft time of 15 is passed to
 * CreateCraftTimeValue with Electronics and its focused speed talent.
 */
namespace Eco.Mods.TechTree
{
    using Eco.Core.Controller;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Skills;
    using Eco.Gameplay.Pipes.Gases;
    using Eco.Gameplay.Blocks;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Minimap;
    using Eco.Gameplay.Pipes;
    using Eco.Gameplay.Pipes.LiquidComponents;
    using Eco.Gameplay.Systems.TextLinks;
    using Eco.Gameplay.Systems.Tooltip;
    using Eco.Shared;
    using Eco.Shared.Math;
    using Eco.Shared.Serialization;
    using Eco.Shared.Localization;
    using Eco.World;

    [RequiresSkill(typeof(ElectronicsSkill), 4)]
    public class SensorStreetLampRecipe : Recipe
    {
        public SensorStreetLampRecipe()
        {
            this.Products = new CraftingElement[]
            {
                new CraftingElement<SensorStreetLampItem>(1)
            };

            this.Ingredients = new CraftingElement[]
            {
                new CraftingElement<LightBulbItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<CircuitItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<SensorChipItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<SteelItem>(typeof(ElectronicsSkill), 10, ElectronicsSkill.MultiplicativeStrategy)
            };

            this.CraftMinutes = CreateCraftTimeValue(typeof(SensorStreetLampRecipe), Item.Get<SensorStreetLampItem>().UILink(), 15, typeof(ElectronicsSkill), typeof(ElectronicsFocusedSpeedTalent));
            this.Initialize(Localizer.DoStr("Sensor Street Lamp"), typeof(SensorStreetLampRecipe));
            
            // The recipe joins the assembly line's list when this constructor runs; the tunnel
            // lamp recipe registers at the same station.
            CraftingComponent.AddRecipe(typeof(AssemblyLineObject), this);
        }
    }
}
