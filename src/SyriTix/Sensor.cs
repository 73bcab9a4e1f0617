/*
 * Holds the shared sensing rules for the sensor objects. Mode lists the behaviours in cycle order,
 * and a static linked list built from it lets getNextMode wrap from the last mode to the first.
 * AutoModeSwitch advances an object's mode on a left click and tells the player the result.
 * IsAnyone and isUserInRange answer proximity questions with an inclusive straight-line distance
 * to online users.
 */
namespace SyriTix
{
    using Eco.Gameplay.Auth;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Eco.Gameplay.GameActions;
    using Eco.Mods.TechTree;
    using Eco.Shared.Localization;
    using Eco.Shared.Math;
    using Eco.Shared.Serialization;
    using System;
    using System.Collections.Generic;
    using Eco.Shared.Services;
    using Eco.Gameplay.Blocks;

    class Sensor
    {
        [Serialized]
        public enum Mode
        {
            MANUAL,
            AUTHORIZED,
            OWNER,
            ANYONE,
            PARKING
        };

        /// <summary>
        /// Modes in cycle order. Enum.GetValues returns them by underlying value, which here
        /// matches declaration order: MANUAL through PARKING.
        /// </summary>
        private static LinkedList<Mode> modes;

        static Sensor()
        {
            modes = new LinkedList<Mode>();

            foreach (Mode mode in Enum.GetValues(typeof(Mode)))
            {
                modes.AddLast(mode);
            }
        }

        public static bool IsAnyone(WorldObject obj, int distance, Mode mode)
        {
            foreach (User user in UserManager.OnlineUsers)
            {
                // The distance test is inclusive: with distance 10, a user exactly 10 units away
                // counts.
                var isInRange = Vector3.Distance(obj.Position, user.Position) <= distance;
                if (isInRange)
                {
                    // Only in-range users reach this switch. AUTHORIZED needs full access and
                    // OWNER needs equality with OwnerUser; a user who fails these checks lets the
                    // scan continue with the next user.
                    switch (mode)
                    {
                        case Mode.ANYONE:
                            return true;
                        case Mode.AUTHORIZED:
                            if (AuthManager.IsAuthorized(obj, user, AccessType.FullAccess))
                            {
                                return true;
                            }
                            break;
                        case Mode.OWNER:
                            if (obj.OwnerUser != null && obj.OwnerUser.Equals(user))
                            {
                                return true;
                            }
                            break;
                        // MANUAL and PARKING end the scan with false at the first in-range user,
                        // so these modes never report anyone.
                        default:
                            return false;
                    }
                }
            }

            return false;
        }

        public static bool isUserInRange(WorldObject obj, int distance, User user)
        {
            return Vector3.Distance(obj.Position, user.Position) <= distance;
        }

        public static Mode AutoModeSwitch(InteractionContext context, Mode autoMode, bool exceptPayment = true)
        {
            // Any item type derived from HammerItem leaves the mode unchanged and sends no
            // message.
            if (context.SelectedItem != null && context.SelectedItem.Type.IsSubclassOf(typeof(HammerItem)))
            {
                return autoMode;
            }

            autoMode = getNextMode(autoMode);

            switch (autoMode)
            {
                case Mode.MANUAL:
                    context.Player.SendTemporaryMessage(Localizer.DoStr("Manual mode activated"), ChatCategory.Inspect);
                    break;
                case Mode.AUTHORIZED:
                    context.Player.SendTemporaryMessage(Localizer.DoStr("Authorized mode activated"), ChatCategory.Inspect);
                    break;
                case Mode.OWNER:
                    context.Player.SendTemporaryMessage(Localizer.DoStr("Owner mode activated"), ChatCategory.Inspect);
                    break;
                case Mode.ANYONE:
                    context.Player.SendTemporaryMessage(Localizer.DoStr("Anyone mode activated"), ChatCategory.Inspect);
                    break;
                case Mode.PARKING:
                    // Callers that pass true skip PARKING. They get MANUAL, which the next click
                    // then advances to AUTHORIZED.
                    if (exceptPayment)
                    {
                        context.Player.SendTemporaryMessage(Localizer.DoStr("Manual mode activated"), ChatCategory.Inspect);
                        autoMode = Mode.MANUAL;
                    }
                    else
                    {
                        context.Player.SendTemporaryMessage(Localizer.DoStr("Parking mode activated"), ChatCategory.Inspect);
                    }
                    break;
            }

            return autoMode;
        }

        private static Mode getNextMode(Mode mode)
        {
            // Example: ANYONE's node has PARKING next, while PARKING has no next node, so the list
            // wraps to MANUAL.
            var nextMode = modes.Find(mode).Next;

            if (nextMode == null)
            {
                return modes.First.Value;
            }
            else
            {
                return nextMode.Value;
            }
        }
    }
}
