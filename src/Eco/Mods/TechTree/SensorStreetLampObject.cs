/*
 * Runs a powered street lamp whose OnOffComponent can follow nearby players instead of a manual
 * switch. A left click cycles the serialized sensor mode through SyriTix.Sensor.AutoModeSwitch.
 * While the mode is not MANUAL, Tick sets the lamp on exactly when Sensor.IsAnyone finds a
 * matching online user within sensorDistance. Initialize sets up power, minimap and housing, and
 * reads the radius from SyriTix.Config.
 */
namespace Eco.Mods.TechTree
{
    using System;
    using Eco.Core.Systems;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Minimap;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Civics.Objects;
    using Eco.Gameplay.Players;
    using Eco.Gameplay.Skills;
    using Eco.Gameplay.Systems.TextLinks;
    using Eco.Gameplay.Systems.Tooltip;
    using Eco.Shared;
    using Eco.Shared.Localization;
    using Eco.Shared.Math;
    using Eco.Shared.Serialization;
    using Eco.Shared.Utils;
    using Eco.World;
    using Eco.World.Blocks;
    using Eco.Gameplay.Components.Auth;

    [Serialized]
    [RequireComponent(typeof(OnOffComponent))]
    [RequireComponent(typeof(PropertyAuthComponent))]
    [RequireComponent(typeof(MinimapComponent))]
    [RequireComponent(typeof(PowerGridComponent))]
    [RequireComponent(typeof(PowerConsumptionComponent))]
    [RequireComponent(typeof(HousingComponent))]
    [RequireComponent(typeof(SolidGroundComponent))]
    public class SensorStreetLampObject : WorldObject
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Street Lamp"); } }
        /// <summary>
        /// Detection radius, 10 unless StreetLampSensorDistance in the config holds an integer.
        /// </summary>
        protected int sensorDistance = 10;
        [Serialized] private SyriTix.Sensor.Mode sensorMode = SyriTix.Sensor.Mode.MANUAL;

        protected override void Initialize()
        {
            this.GetComponent<MinimapComponent>().Initialize("Lights");
            
            this.GetComponent<PowerConsumptionComponent>().Initialize(150);
            this.GetComponent<PowerGridComponent>().Initialize(10, new ElectricPower());
            // The housing value comes from the item class, so the room score follows
            // SensorStreetLampItem.HousingVal.
            this.GetComponent<HousingComponent>().Set(SensorStreetLampItem.HousingVal);
            this.GetComponent<PropertyAuthComponent>().Initialize();
            
            sensorDistance = SyriTix.Config.getIntParam("StreetLampSensorDistance", sensorDistance);
        }

        public override InteractResult OnActLeft(InteractionContext context)
        {
            // The default exceptPayment of true turns PARKING into MANUAL, so the lamp cycles
            // MANUAL, AUTHORIZED, OWNER, ANYONE, then MANUAL again.
            sensorMode = SyriTix.Sensor.AutoModeSwitch(context, sensorMode);

            return InteractResult.NoOp;
        }

        public override void Destroy()
        {
            base.Destroy();
        }

        public override void Tick()
        {
            base.Tick();

            // In MANUAL mode On keeps its last value, so the player's own on/off choice holds.
            if (sensorMode.Equals(SyriTix.Sensor.Mode.MANUAL))
            {
                return;
            }

            // On is rewritten every tick outside MANUAL, so a manual toggle lasts only until the
            // next tick. No Operating check is made before writing it.
            GetComponent<OnOffComponent>().On = SyriTix.Sensor.IsAnyone(this, sensorDistance, sensorMode);
        }
    }
}
