/*
 * Drives a powered barrier whose arm is an animated state keyed by STATE, moved either by hand or
 * by proximity checks in SyriTix.Sensor. A left click cycles the serialized sensor mode. A right
 * click toggles the arm or, in PARKING mode, charges the user through SyriTix.Trading.pay. Tick
 * re-evaluates the arm while the object is operating; in PARKING mode a paying user moves through
 * grantedList, exitList and doneList as they leave, return and leave again. Initialize reads the
 * sensing radii from SyriTix.Config.
 */
namespace Eco.Mods.TechTree
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Eco.Core.Systems;
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Components.Auth;
    using Eco.Gameplay.DynamicValues;
    using Eco.Gameplay.Economy;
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
    [RequireComponent(typeof(PropertyAuthComponent))]
    [RequireComponent(typeof(MinimapComponent))]
    [RequireComponent(typeof(PowerGridComponent))]
    [RequireComponent(typeof(PowerConsumptionComponent))]
    [RequireComponent(typeof(SolidGroundComponent))]
    [RequireComponent(typeof(CustomTextComponent))]
    [RequireComponent(typeof(CreditComponent))]
    public class SensorBarrierObject : WorldObject
    {
        /// <summary>
        /// Name of the animated state for the arm: true opens it and false closes it, and
        /// OnActRight treats an unset state as closed.
        /// </summary>
        private const string STATE = "Open";
        public override LocString DisplayName { get { return Localizer.DoStr("Sensor Barrier"); } }
        /// <summary>
        /// Radius for the AUTHORIZED, OWNER and ANYONE modes; it is 10 unless the config key
        /// BarrierSensorDistance holds an integer.
        /// </summary>
        private int sensorDistance = 10;
        /// <summary>
        /// Radius used in PARKING mode to decide whether a paying user is still at the barrier; it
        /// is 4 unless BarrierSensorPaymentDistance overrides it.
        /// </summary>
        private int paymentDistance = 4;
        [Serialized] private SyriTix.Sensor.Mode sensorMode = SyriTix.Sensor.Mode.MANUAL;

        /// <summary>
        /// Parking stages: grantedList holds users who paid and are still within paymentDistance,
        /// exitList holds those who then left, and doneList holds those who came back. Unlike
        /// sensorMode, these lists carry no [Serialized] attribute.
        /// </summary>
        private List<User> exitList = new List<User>();

        private List<User> grantedList = new List<User>();

        private List<User> doneList = new List<User>();

        /// <summary>
        /// Scratch list of users leaving after their return; Tick empties it at the end of each
        /// PARKING pass.
        /// </summary>
        private List<User> clearList = new List<User>();


        protected override void Initialize()
        {
            // The custom text set up here is what Trading.pay parses as the parking fee, so the
            // owner sets the price by editing it.
            this.GetComponent<CreditComponent>().Initialize();
            this.GetComponent<CustomTextComponent>().Initialize(100);

            this.GetComponent<MinimapComponent>().Initialize("Traffic");

            this.GetComponent<PowerConsumptionComponent>().Initialize(100);
            this.GetComponent<PowerGridComponent>().Initialize(10, new ElectricPower());

            // A missing key or a non-integer value keeps the field defaults above.
            sensorDistance = SyriTix.Config.getIntParam("BarrierSensorDistance", sensorDistance);
            paymentDistance = SyriTix.Config.getIntParam("BarrierSensorPaymentDistance", paymentDistance);
        }

        public override InteractResult OnActInteract(InteractionContext context)
        {
            // Only the owner gets the base interaction; when the barrier has no owner, nobody gets
            // it.
            if (OwnerUser != null && OwnerUser.Equals(context.Player.User))
            {
                return base.OnActInteract(context);
            }
            return InteractResult.NoOp;
        }

        public override InteractResult OnActRight(InteractionContext context)
        {
            if (!Operating)
            {
                return InteractResult.NoOp;
            }
            var user = context.Player.User;
            
            // Payment applies only when there is an owner; without one, this falls through to a
            // plain toggle. A failed payment leaves the arm as it is. A user who pays twice is
            // listed twice until the next Except pass in Tick drops the duplicate.
            if (sensorMode.Equals(SyriTix.Sensor.Mode.PARKING) && OwnerUser != null)
            {
                var paid = SyriTix.Trading.pay(this, context.Player);
                if (paid)
                {
                    grantedList.Add(user);
                    SetAnimatedState(STATE, true);
                }

                return InteractResult.NoOp;
            }

            // An unset state counts as closed, so the first right click opens the arm.
            SetAnimatedState(STATE, !AnimatedStates.GetOr(STATE, false));
            
            return InteractResult.NoOp;
        }

        public override InteractResult OnActLeft(InteractionContext context)
        {
            // Passing false lets the cycle reach PARKING, which the lamps skip.
            sensorMode = SyriTix.Sensor.AutoModeSwitch(context, sensorMode, false);

            return InteractResult.NoOp;
        }


        public override void Destroy()
        {
            base.Destroy();
        }
        
        public override void Tick()
        {
            base.Tick();

            // In MANUAL mode the arm stays where the last click put it, and nothing changes while
            // the barrier is not operating.
            if (sensorMode.Equals(SyriTix.Sensor.Mode.MANUAL) ||
                !Operating)
            {
                return;
            }
            // Example with paymentDistance 4: a user who pays at 2 units stays in grantedList. At
            // 5 units the arm closes and they move to exitList. Back at 3 units it opens and they
            // move to doneList. At 6 units it closes and they leave every list. Any one user
            // leaving closes the arm for everyone.
            if (sensorMode.Equals(SyriTix.Sensor.Mode.PARKING))
            {
                // close when some user leaves range
                foreach (User user in grantedList)
                {
                    if (!SyriTix.Sensor.isUserInRange(this, paymentDistance, user))
                    {
                        SetAnimatedState(STATE, false);
                        exitList.Add(user);
                    }
                }

                // Each list is rebuilt with Except after its loop rather than edited inside it,
                // because changing a List during foreach throws; Except also drops duplicate
                // entries. A user moved here is checked by the next loop in the same tick, but
                // being out of range they stay in exitList.
                grantedList = grantedList.Except(exitList).ToList();

                // open barrier when the user returns
                foreach (User user in exitList)
                    if (SyriTix.Sensor.isUserInRange(this, paymentDistance, user))
                    {
                        SetAnimatedState(STATE, true);
                        doneList.Add(user);
                    }

                exitList = exitList.Except(doneList).ToList();

                // close barrier when user leaves
                foreach (User user in doneList)
                    if (!SyriTix.Sensor.isUserInRange(this, paymentDistance, user))
                    {
                        clearList.Add(user);
                        SetAnimatedState(STATE, false);
                    }

                doneList = doneList.Except(clearList).ToList();
                clearList.Clear();
            }
            else
                SetAnimatedState(STATE, SyriTix.Sensor.IsAnyone(this, sensorDistance, sensorMode));
        }
    }
}
