/*
 * Registers the recipe for one sensor barrier at the machinist table; crafting it requires
 * Mechanics level 3. It consumes 5 sensor chips, 5 servos and 15 hewn logs, each amount tied to a
 * skill's multiplicative strategy. The base craft time of 50 is passed to CreateCraftTimeValue
 * together with the Mechanics skill and its focused speed talent.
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

    [RequiresSkill(typeof(MechanicsSkill), 3)]
    public class SensorBarrierRecipe : Recipe
    {
        public SensorBarrierRecipe()
        {
            this.Products = new CraftingElement[]
            {
                new CraftingElement<SensorBarrierItem>(1)
            };

            this.Ingredients = new CraftingElement[]
            {
                new CraftingElement<SensorChipItem>(typeof(ElectronicsSkill), 5, ElectronicsSkill.MultiplicativeStrategy),
                new CraftingElement<ServoItem>(typeof(MechanicsSkill), 5, MechanicsSkill.MultiplicativeStrategy),
                new CraftingElement<HewnLogItem>(typeof(MechanicsSkill), 15, MechanicsSkill.MultiplicativeStrategy)
            };

            this.CraftMinutes = CreateCraftTimeValue(typeof(SensorBarrierRecipe), Item.Get<SensorBarrierItem>().UILink(), 50, typeof(MechanicsSkill), typeof(MechanicsFocusedSpeedTalent));
            this.Initialize(Localizer.DoStr("Sensor Barrier"), typeof(SensorBarrierRecipe));
            
            // The recipe joins the machinist table's list when this constructor runs.
            CraftingComponent.AddRecipe(typeof(MachinistTableObject), this);
        }
    }
}
