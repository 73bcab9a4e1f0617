namespace SyriTix.Tests
{
    using Eco.Gameplay.Components;
    using Eco.Gameplay.Players;
    using Xunit;

    public class ConfigTests
    {
        [Fact]
        public void SettingsFileSetsTheRangesAndANonIntegerFallsBackToTheDefault()
        {
            // The tests' Mods/SyriTix/config.cfg sets the barrier's range to 20 and then to 6, and
            // the lamps' to "ten", where the code's defaults are 10.
            UserManager.OnlineUsers.Clear();
            var player = Host.Join("player", 6);
            var barrier = Host.Place("barrier", player.User);
            var lamp = Host.Place("street lamp", player.User);
            barrier.LeftClick(player, 3);
            lamp.LeftClick(player, 3);

            barrier.Tick();
            Assert.True(barrier.IsOpen());
            player.MoveTo(7);
            barrier.Tick();
            lamp.Tick();
            Assert.False(barrier.IsOpen());
            Assert.True(lamp.GetComponent<OnOffComponent>().On);
        }
    }
}
