/*
 * Registers the recipe for one sensor tunnel lamp at the assembly line, requiring Electronics
 * level 3, one level below the street lamp. It consumes 10 light bulbs, 5 circuits, 5 sensor chips
 * and 10 glass, every amount scaled by Electronics through its multiplicative strategy. The base
 * craft time of 15 is linked to Electronics and its focused speed talent.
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

    [RequiresSkill(typeof(ElectronicsSkill), 3)]
    public class SensorTunnelLampRecipe : Recipe
    {
        public SensorTunnelLampRecipe()
        {
            this.Products = new CraftingElement[]
            {
                new CraftingElement<SensorTunnelLampItem>(1)
            };

            this.Ingredients = new CraftingElement[]
            {
                new CraftingElement<LightBulbItem>(typeof(ElectronicsSkill), 10, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<CircuitItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<SensorChipItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<GlassItem>(typeof(ElectronicsSkill), 10, ElectronicsSkill.MultiplicativeStrategy)
            };

            this.CraftMinutes = CreateCraftTimeValue(typeof(SensorTunnelLampRecipe), Item.Get<SensorTunnelLampItem>().UILink(), 15, typeof(ElectronicsSkill), typeof(ElectronicsFocusedSpeedTalent));
            this.Initialize(Localizer.DoStr("Sensor Tunnel Lamp"), typeof(SensorTunnelLampRecipe));
            
            // The recipe joins the assembly line's list when this constructor runs.
            CraftingComponent.AddRecipe(typeof(AssemblyLineObject), this);
        }
    }
}
