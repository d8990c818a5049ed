/*
 * Drives the host's keys through Game.Press and checks ControlCenter's mode, its controlled enemy,
 * the log lines and enemy ownership. All tests share the one plug-in load per process, and each
 * starts a fresh lobby and round with Game.Round.
 */
using System;
using ControlCompany.Core;
using UnityEngine.InputSystem;
using Xunit;

namespace ControlCompany.Tests
{
    public class ControlTests
    {
        private static void AssertHostInControl()
        {
            Assert.Equal(ControlCenter.Mode.HOST, ControlCenter.Instance.CurrentMode);
            Assert.Null(ControlCenter.Instance.CurrentControlledEnemy);
        }

        private static void AssertControlling(EnemyAI enemy)
        {
            Assert.Equal(ControlCenter.Mode.ENEMY, ControlCenter.Instance.CurrentMode);
            Assert.Same(enemy, ControlCenter.Instance.CurrentControlledEnemy.EnemyAI);
        }

        [Fact]
        public void F8StepsControlThroughTheRoundsEnemiesAndBackToTheHost()
        {
            var enemies = Game.Round("JesterAI", "HoarderBugAI");
            // The enemy starts on client 2 so taking control is seen to move it to the host's
            // client 0.
            enemies[0].ChangeOwnershipOfEnemy(2);

            Assert.Contains("Took control of enemy JesterAI", Game.Press(Key.F8));
            AssertControlling(enemies[0]);
            // The host's player keeps the default actualClientId of 0.
            Assert.Equal(0ul, enemies[0].OwnerClientId);
            Game.Press(Key.F8);
            AssertControlling(enemies[1]);
            Assert.Contains("Released control of enemy HoarderBugAI", Game.Press(Key.F8));
            AssertHostInControl();
        }

        [Fact]
        public void InARoundWithoutEnemiesF8AndF9ChangeNothing()
        {
            Game.Round();
            Assert.Empty(Game.Press(Key.F8) + Game.Press(Key.F9));
            AssertHostInControl();
        }

        [Fact]
        public void ARoundStartReleasesControlAndTakesTheRoundsEnemies()
        {
            Game.Round("JesterAI");
            Game.Press(Key.F8);
            var next = new UnityEngine.GameObject("HoarderBugAI").AddComponent<HoarderBugAI>();

            // Refreshing the list counts as a round start, so control must be released.
            RoundManager.Instance.RefreshEnemiesList();
            AssertHostInControl();
            // The new list holds Jester, then HoarderBug, in scene order, so the second press
            // reaches the new enemy.
            Game.Press(Key.F8);
            Game.Press(Key.F8);
            AssertControlling(next);
        }

        [Fact]
        public void TheShipLeavingReleasesControlAndEndsTheRound()
        {
            Game.Round("JesterAI");
            Game.Press(Key.F8);

            Assert.Contains("Released control of enemy JesterAI", Game.Log(StartOfRound.Instance.ShipHasLeft));
            AssertHostInControl();
            // Once the ship has left, the round's list is empty, so F8 finds no enemy and the host
            // stays in control.
            Game.Press(Key.F8);
            AssertHostInControl();
        }

        [Fact]
        public void TheControlledEnemyStaysTheHostsUnlessItsAIControls()
        {
            // Both ownership paths must follow the same rule.
            var changes = new Action<EnemyAI, ulong>[] { (enemy, client) => enemy.ChangeOwnershipOfEnemy(client), (enemy, client) => enemy.ChangeEnemyOwnerServerRpc(client) };
            foreach (var change in changes)
            {
                var enemies = Game.Round("JesterAI", "HoarderBugAI");
                // Before control is taken, ownership changes freely.
                change(enemies[0], 1);
                Assert.Equal(1ul, enemies[0].OwnerClientId);
                Game.Press(Key.F8);

                // While the host controls enemy 0, a change to client 1 leaves it with the host's
                // client 0, and the other enemy is unaffected.
                change(enemies[0], 1);
                Assert.Equal(0ul, enemies[0].OwnerClientId);
                change(enemies[1], 2);
                Assert.Equal(2ul, enemies[1].OwnerClientId);
                // Under its AI, the enemy's ownership changes again until F9 gives it back to the
                // host.
                Assert.Contains("is now AI controlled", Game.Press(Key.F9));
                change(enemies[0], 1);
                Assert.Equal(1ul, enemies[0].OwnerClientId);
                Game.Press(Key.F9);
                change(enemies[0], 0);
                Assert.Equal(0ul, enemies[0].OwnerClientId);
            }
        }
    }
}
