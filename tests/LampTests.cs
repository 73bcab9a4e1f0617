/*
 * Checks the sensor lamps in four ways: where a tunnel lamp ends up when placed against walls, the
 * order in which left clicks cycle its modes, and when it switches on in each mode, judged by
 * which online players are within range. Host keeps the online players in static state, so the
 * constructor empties that list before every test. Players stand on the X axis and lamps sit at
 * the origin, so a player's x is their distance from the lamp.
 */
namespace SyriTix.Tests
{
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Components.Auth;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Items;
    using Eco.Gameplay.Players;
    using Eco.Mods.TechTree;
    using Eco.Shared.Math;
    using Eco.World;
    using Eco.World.Blocks;
    using Xunit;

    public class LampTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this runs before every test; without it,
        /// players who joined in earlier tests would stay online and could switch lamps on.
        /// </summary>
        public LampTests()
        {
            UserManager.OnlineUsers.Clear();
        }

        [Fact]
        public void TunnelLampStepsTowardAOneBlockWallBehindIt()
        {
            // Right is +X, so behind the lamp is -Z.
            World.SetBlock(new Vector3i(100, 0, -1), new WallBlock());
            // At x = 110 the wall behind the lamp is two blocks deep (z = -1 and -2), unlike the
            // single block at x = 100, and x = 120 has no wall at all.
            World.SetBlock(new Vector3i(110, 0, -1), new WallBlock());
            World.SetBlock(new Vector3i(110, 0, -2), new WallBlock());
            var right = new Quaternion(new Vector3(1, 0, 0));

            // Only the one-block wall moves the lamp, by 0.3 toward -Z; the last argument compares
            // to three decimal places.
            Assert.Equal(-0.3f, Item.Get<SensorTunnelLampItem>().Place(null, new Vector3(100, 0, 0), right).Position.z, 3);
            Assert.Equal(0f, Item.Get<SensorTunnelLampItem>().Place(null, new Vector3(110, 0, 0), right).Position.z);
            Assert.Equal(0f, Item.Get<SensorTunnelLampItem>().Place(null, new Vector3(120, 0, 0), right).Position.z);
        }

        [Fact]
        public void LeftClicksCycleTheLampModesWithoutParkingAndAHammerLeavesTheMode()
        {
            var owner = Host.Join("owner", 0);
            var lamp = Host.Place("street lamp", owner.User);

            // Starting from manual, four clicks go Authorized, Owner, Anyone and then back to
            // Manual, so no parking mode appears in the cycle.
            lamp.LeftClick(owner, 4);
            Assert.Equal(new[] { "Authorized mode activated", "Owner mode activated", "Anyone mode activated", "Manual mode activated" },
                owner.Messages);

            owner.Messages.Clear();
            // A click holding a hammer gives no message, and the next plain click still announces
            // Authorized, so the mode stayed at manual.
            lamp.OnActLeft(new InteractionContext { Player = owner, SelectedItem = Item.Get<SteelHammerItem>() });
            Assert.Empty(owner.Messages);
            lamp.LeftClick(owner, 1);
            Assert.Equal("Authorized mode activated", Assert.Single(owner.Messages));
        }

        [Theory]
        [InlineData("tunnel lamp")]
        [InlineData("street lamp")]
        public void LampFollowsPlayersInRangeOutsideManualMode(string item)
        {
            // The owner stands 50 away, far outside the default lamp range of 10, so only players
            // who join or move later can switch the lamp on.
            var owner = Host.Join("owner", 50);
            var lamp = Host.Place(item, owner.User);
            var onOff = lamp.GetComponent<OnOffComponent>();

            // Manual: the lamp stays as the player set it.
            onOff.On = true;
            lamp.Tick();
            Assert.True(onOff.On);

            // Three clicks take the lamp from manual through Authorized and Owner to Anyone mode.
            lamp.LeftClick(owner, 3);
            lamp.Tick();
            Assert.False(onOff.On);
            var stranger = Host.Join("stranger", 10);
            lamp.Tick();
            Assert.True(onOff.On);
            // The stranger at 10 switched the lamp on and at 11 does not, so a player exactly at
            // the range still counts.
            stranger.MoveTo(11);
            lamp.Tick();
            Assert.False(onOff.On);
        }

        [Fact]
        public void LampInAuthorizedOrOwnerModeTurnsOnOnlyForMatchingPlayers()
        {
            var owner = Host.Join("owner", 50);
            var friend = Host.Join("friend", 50);
            Host.Join("stranger", 1);
            var lamp = Host.Place("street lamp", owner.User);
            var onOff = lamp.GetComponent<OnOffComponent>();
            lamp.GetComponent<PropertyAuthComponent>().FullAccessUsers.Add(friend.User);

            // One click gives Authorized mode, where the stranger at 1 is ignored but the friend
            // with full access switches the lamp on once moved to 1.
            lamp.LeftClick(owner, 1);
            lamp.Tick();
            Assert.False(onOff.On);
            friend.MoveTo(1);
            lamp.Tick();
            Assert.True(onOff.On);

            // In Owner mode the friend at 1 no longer counts; only the owner moving to 1 switches
            // it on.
            lamp.LeftClick(owner, 1);
            lamp.Tick();
            Assert.False(onOff.On);
            owner.MoveTo(1);
            lamp.Tick();
            Assert.True(onOff.On);
        }
    }
}
