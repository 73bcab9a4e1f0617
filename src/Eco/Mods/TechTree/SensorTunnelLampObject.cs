/*
 * Runs a powered tunnel lamp that switches its OnOffComponent by player proximity, like the street
 * lamp. The extra step is OnCreate, which probes the blocks beside a new lamp and nudges it 0.3
 * units sideways when a single wall block is there. A left click cycles the serialized mode with
 * PARKING skipped. Tick, outside MANUAL mode, sets On from Sensor.IsAnyone within sensorDistance.
 */
namespace Eco.Mods.TechTree
{
    using System;
    using System.Linq;
    using Eco.Core.Systems;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Components.Auth;
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Housing;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Minimap;
    using Eco.Gameplay.Modules;
    using Eco.Gameplay.Modules.VehicleControls;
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
    using Eco.Shared.Services;

    [Serialized]
    [RequireComponent(typeof(OnOffComponent))]
    [RequireComponent(typeof(PropertyAuthComponent))]
    [RequireComponent(typeof(MinimapComponent))]
    [RequireComponent(typeof(PowerGridComponent))]
    [RequireComponent(typeof(PowerConsumptionComponent))]
    [RequireComponent(typeof(HousingComponent))]
    public class SensorTunnelLampObject : WorldObject
    {
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Tunnel Lamp"); } }
        /// <summary>
        /// Detection radius, 10 by default.
        /// </summary>
        protected int sensorDistance = 10;
        [Serialized] private SyriTix.Sensor.Mode sensorMode = SyriTix.Sensor.Mode.MANUAL;

        protected override void Initialize()
        {
            this.GetComponent<MinimapComponent>().Initialize("Lights");
            
            this.GetComponent<PowerConsumptionComponent>().Initialize(100);
            this.GetComponent<PowerGridComponent>().Initialize(10, new ElectricPower());
            this.GetComponent<HousingComponent>().Set(SensorTunnelLampItem.HousingVal);
            
            // This reads the same StreetLampSensorDistance key as the street lamp, so one config
            // entry sets both radii.
            sensorDistance = SyriTix.Config.getIntParam("StreetLampSensorDistance", sensorDistance);
        }

        protected override void OnCreate(User user)
        {
            base.OnCreate(user);

            // Steps one block along (Right.Z, -Right.X) in X and Z. Example: Right = (1,0,0) gives
            // x = 1 and z = 0, so the probe is Z - 1 with X unchanged. The int casts truncate, so
            // for a rotation such as Right.X of about 0.7 both offsets become 0 and the lamp's own
            // block is probed.
            var pos = Position3i;
            float z = this.Rotation.Right.Z;
            float x = this.Rotation.Right.X;

            pos.Z -= (int)x;
            pos.X += (int)z;

            var block = World.GetBlock(pos).ToString();
            
            // Block names are matched by substring, so any block type whose name contains Wall
            // counts.
            if (block.Contains("Wall"))
            {
                // A second step probes two blocks out; the shift happens only when that block is
                // not a wall, so the first wall must be one block thick.
                pos.Z -= (int)x;
                pos.X += (int)z;

                block = World.GetBlock(pos).ToString();

                if (!block.Contains("Wall"))
                {                    
                    // The float position moves 0.3 units the same way the probe went. In the Right
                    // = (1,0,0) example, z drops by 0.3.
                    var position = Position;
                    position.z -= x * 0.3f;
                    position.x += z * 0.3f;
                    Position = position;
                }            
            }
        }

        public override InteractResult OnActLeft(InteractionContext context)
        {
            // The default exceptPayment of true replaces PARKING with MANUAL in the cycle.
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

            if (sensorMode.Equals(SyriTix.Sensor.Mode.MANUAL))
            {
                return;
            }

            // Outside MANUAL mode, On is overwritten every tick from the proximity check.
            GetComponent<OnOffComponent>().On = SyriTix.Sensor.IsAnyone(this, sensorDistance, sensorMode);
        }
    }
}
