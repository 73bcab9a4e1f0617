/*
 * Tests the barrier's modes, clicks, panel, power and parking fees through the Host helpers, by
 * placing barriers, clicking and ticking them, then reading back whether they are open, what
 * players were told and their balances. xUnit builds a new BarrierTests for each test, so the
 * constructor empties UserManager.OnlineUsers before every test and users joined by one test never
 * reach the next.
 */
namespace SyriTix.Tests
{
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Interactions;
    using Eco.Gameplay.Objects;
    using Eco.Gameplay.Players;
    using Xunit;

    public class BarrierTests
    {
        public BarrierTests()
        {
            UserManager.OnlineUsers.Clear();
        }

        /// <summary>
        /// Four left clicks step through Authorized, Owner and Anyone to Parking, as the cycle test
        /// shows, and the owner then sets the fee to 4.
        /// </summary>
        private static WorldObject ParkingBarrier(Player owner)
        {
            var barrier = Host.Place("barrier", owner.User);
            barrier.LeftClick(owner, 4);
            barrier.SetFee(owner, "4");
            return barrier;
        }

        [Fact]
        public void LeftClicksCycleTheBarrierModesThroughParking()
        {
            var owner = Host.Join("owner", 0);
            var barrier = Host.Place("barrier", owner.User);

            // The fifth message is Manual again, so the list covers one full cycle of the modes.
            barrier.LeftClick(owner, 5);

            Assert.Equal(new[] { "Authorized mode activated", "Owner mode activated", "Anyone mode activated", "Parking mode activated",
                "Manual mode activated" }, owner.Messages);
        }

        [Fact]
        public void BarrierFollowsMatchingPlayersOnlyWhilePowered()
        {
            var owner = Host.Join("owner", 1);
            var barrier = Host.Place("barrier", owner.User);
            // Two clicks reach Owner mode, so the barrier follows the owner: open with the owner
            // at 1, closed at 20.
            barrier.LeftClick(owner, 2);

            barrier.Tick();
            Assert.True(barrier.IsOpen());
            owner.MoveTo(20);
            barrier.Tick();
            Assert.False(barrier.IsOpen());

            // With the grid cut, neither a tick with the owner near nor a right click opens the
            // barrier.
            barrier.GetComponent<PowerGridComponent>().Powered = false;
            owner.MoveTo(1);
            barrier.Tick();
            Assert.False(barrier.IsOpen());
            barrier.OnActRight(Host.By(owner));
            Assert.False(barrier.IsOpen());
        }

        [Fact]
        public void RightClickTogglesTheBarrierInManualModeAndInParkingWithoutOwner()
        {
            var player = Host.Join("player", 1);
            var manual = Host.Place("barrier", player.User);
            // The barrier has no owner, and four clicks put it in Parking, where a right click
            // toggles it just as in Manual mode.
            var unowned = Host.Place("barrier", null);
            unowned.LeftClick(player, 4);

            manual.OnActRight(Host.By(player));
            unowned.OnActRight(Host.By(player));
            Assert.True(manual.IsOpen());
            Assert.True(unowned.IsOpen());

            manual.OnActRight(Host.By(player));
            unowned.OnActRight(Host.By(player));
            Assert.False(manual.IsOpen());
            Assert.False(unowned.IsOpen());
        }

        [Fact]
        public void BarrierPanelOpensForTheOwnerOnly()
        {
            var owner = Host.Join("owner", 1);
            var other = Host.Join("other", 1);
            var barrier = Host.Place("barrier", owner.User);

            Assert.NotEqual(InteractResult.NoOp, barrier.OnActInteract(Host.By(owner)));
            // The other player gets NoOp, so only the owner opens the panel.
            Assert.Equal(InteractResult.NoOp, barrier.OnActInteract(Host.By(other)));
        }

        [Fact]
        public void ParkingBarrierOpensForAPaidPlayerAndOnceMoreOnTheirReturn()
        {
            var owner = Host.Join("owner", 50);
            var driver = Host.Join("driver", 1, 10);
            var barrier = ParkingBarrier(owner);

            // The right click pays the fee of 4: the driver's 10 drops to 6, and the owner, who
            // joined with no money, ends with 4.
            barrier.OnActRight(Host.By(driver));
            Assert.True(barrier.IsOpen());
            Assert.Equal(6, driver.Balance());
            Assert.Equal(4, owner.Balance());

            // The tests' config sets the payment range to 3.
            barrier.Tick();
            Assert.True(barrier.IsOpen());
            driver.MoveTo(4);
            barrier.Tick();
            Assert.False(barrier.IsOpen());
            driver.MoveTo(2);
            barrier.Tick();
            Assert.True(barrier.IsOpen());
            driver.MoveTo(4);
            barrier.Tick();
            Assert.False(barrier.IsOpen());
            driver.MoveTo(2);
            barrier.Tick();
            // The driver at 1 keeps the barrier open. Leaving to 4 closes it, coming back to 2
            // opens it once, and after leaving again a second return finds it closed. The balance
            // stays 6, so the single fee covered one exit and one return.
            Assert.False(barrier.IsOpen());
            Assert.Equal(6, driver.Balance());
        }

        [Fact]
        public void ParkingBarrierStaysClosedForAPlayerShortOfMoney()
        {
            var owner = Host.Join("owner", 50);
            var driver = Host.Join("driver", 1, 3);
            var barrier = ParkingBarrier(owner);

            // The driver holds 3, below the fee of 4, so the transfer is refused.
            barrier.OnActRight(Host.By(driver));
            barrier.Tick();

            // Assert.Single requires exactly one message across the click and the tick. Both
            // balances stay unchanged and the barrier stays closed.
            Assert.Equal("Not enough money to pay for entrance: 4 Credits", Assert.Single(driver.Messages));
            Assert.Equal(3, driver.Balance());
            Assert.Equal(0, owner.Balance());
            Assert.False(barrier.IsOpen());
        }
    }
}
