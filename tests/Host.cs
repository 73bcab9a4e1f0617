// The stand-in keeps the online players and the world's blocks in static state.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SyriTix.Tests
{
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Economy;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Eco.Mods.TechTree;
    using Eco.Shared.Math;
    using Eco.Shared.Utils;
    using Xunit;

    /// <summary>
    /// Does the server's part for the tests: players come online on the X axis, objects are placed
    /// at the origin by their items, and the owner's panel sets the fee.
    /// </summary>
    internal static class Host
    {
        /// <summary>
        /// A single currency for every test, so fees set through SetFee and balances read through
        /// Balance are in the same currency.
        /// </summary>
        public static readonly Currency Credits = new Currency("Credits");

        /// <summary>
        /// Players stand at (x, 0, 0) and objects at the origin, so x is the distance:
        /// Join("player", 6) is 6 away. The user is added to the static online list, which callers
        /// clear first.
        /// </summary>
        public static Player Join(string name, float x, float money = 0)
        {
            var user = new User(name) { Position = new Vector3(x, 0, 0) };
            user.BankAccount.AddCurrency(Credits, money);
            UserManager.OnlineUsers.Add(user);
            return new Player(user);
        }

        public static void MoveTo(this Player player, float x)
        {
            player.User.Position = new Vector3(x, 0, 0);
        }

        /// <summary>
        /// Any name other than the two lamps places a barrier; every object sits at the origin with
        /// the same rotation facing +X.
        /// </summary>
        public static WorldObject Place(string item, User owner)
        {
            var position = new Vector3(0, 0, 0);
            var rotation = new Quaternion(new Vector3(1, 0, 0));
            return item switch
            {
                "tunnel lamp" => Item.Get<SensorTunnelLampItem>().Place(owner, position, rotation),
                "street lamp" => Item.Get<SensorStreetLampItem>().Place(owner, position, rotation),
                _ => Item.Get<SensorBarrierItem>().Place(owner, position, rotation)
            };
        }

        public static InteractionContext By(Player player)
        {
            return new InteractionContext { Player = player };
        }

        /// <summary>
        /// Each click is one OnActLeft call; on a lamp in manual mode, three clicks reach Anyone
        /// mode.
        /// </summary>
        public static void LeftClick(this WorldObject worldObject, Player player, int times)
        {
            for (var i = 0; i < times; i++)
            {
                worldObject.OnActLeft(By(player));
            }
        }

        /// <summary>
        /// The owner's interaction must be handled and not NoOp before the fee text is set and
        /// payments are directed to the owner's account.
        /// </summary>
        public static void SetFee(this WorldObject barrier, Player owner, string fee)
        {
            Assert.NotEqual(InteractResult.NoOp, barrier.OnActInteract(By(owner)));
            barrier.GetComponent<CustomTextComponent>().Text = fee;
            barrier.GetComponent<CreditComponent>().Currency = Credits;
            barrier.GetComponent<CreditComponent>().BankAccount = owner.User.BankAccount;
        }

        public static bool IsOpen(this WorldObject barrier)
        {
            // A barrier whose Open state was never set counts as closed.
            return barrier.AnimatedStates.GetOr("Open", false);
        }

        public static float Balance(this Player player)
        {
            return player.User.BankAccount.GetBalance(Credits);
        }
    }
}
