/*
 * Checks that the host's own player is held while an enemy is controlled and free otherwise, by
 * running five game actions and comparing their effects. It also checks that the compat report
 * appears only in the log of the first lobby load.
 */
using ControlCompany.Core;
using UnityEngine.InputSystem;
using Xunit;

namespace ControlCompany.Tests
{
    public class HoldTests
    {
        /// <summary>
        /// Free is the game's plain result: scan allowed, health 50, view turned, ears ringing and
        /// one vote. Held blocks each of these, leaving health at 100 and votes at 0.
        /// </summary>
        public static readonly (bool, int, bool, bool, int) Free = (true, 50, true, true, 1), Held = (false, 100, false, false, 0);

        /// <summary>
        /// What the game shows when the host's player scans, is healed to 50, looks, hears an
        /// explosion and votes to leave: whether the scan is allowed, the health shown, whether the
        /// view turned, whether the ears ring, and the votes.
        /// </summary>
        public static (bool, int, bool, bool, int) HostPlayer()
        {
            // Fresh managers on each call make health start at 100 and votes at 0, so results from
            // separate calls compare equal.
            var hud = new HUDManager();
            var sound = new SoundManager();
            var timeOfDay = new TimeOfDay();
            var player = StartOfRound.Instance.localPlayerController;
            float yaw = player.cameraYaw;
            bool scan = hud.CanPlayerScan();
            hud.UpdateHealthUI(50);
            player.PlayerLookInput();
            sound.SetEarsRinging();
            timeOfDay.VoteShipToLeaveEarly();
            return (scan, hud.shownHealth, player.cameraYaw != yaw, sound.earsRinging, timeOfDay.votesForShipToLeaveEarly);
        }

        [Fact]
        public void WhileTheHostControlsAnEnemyItsOwnPlayerIsHeld()
        {
            Game.Round("JesterAI");
            Assert.Equal(Free, HostPlayer());
            Game.Press(Key.F8);
            Assert.Equal(Held, HostPlayer());
            Game.Press(Key.F8);
            Assert.Equal(Free, HostPlayer());
        }

        [Fact]
        public void AScanTheGameRefusedStaysRefused()
        {
            Game.Lobby();
            // A dead player's scan is refused by the game itself, and the plug-in must not turn
            // that refusal into an allowed scan.
            StartOfRound.Instance.localPlayerController.isPlayerDead = true;
            Assert.False(new HUDManager().CanPlayerScan());
        }

        [Fact]
        public void TheCompatReportRunsOnceAtTheFirstLobbyLoad()
        {
            Assert.Contains("[compat] ControlCompany 1.3.4 on", Game.StartLog);
            Assert.Contains("version number 1", Game.StartLog);
            Assert.Contains("[compat] Harmony patches applied to 11 game methods (expected 11)", Game.StartLog);
            Assert.Contains("[compat] All reflected game members found.", Game.StartLog);
            // A later lobby load prints no compat lines.
            Assert.DoesNotContain("[compat]", Game.Log(Game.Lobby));
        }
    }
}
