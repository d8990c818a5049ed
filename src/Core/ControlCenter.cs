/*
 * Holds whether the host or an enemy is in control. A round start releases control and copies the
 * round's spawned enemies. SwitchControl then steps through that copy, moving each chosen enemy's
 * ownership to the host's client, and the round's end releases control and empties the copy.
 */
using System.Collections.Generic;
using GameNetcodeStuff;
using UnityEngine;

namespace ControlCompany.Core
{
    public class ControlCenter : MonoBehaviour
    {
        public enum Mode { HOST, ENEMY }

        public static ControlCenter Instance;

        public Mode CurrentMode = Mode.HOST;
        public EnemyAIController CurrentControlledEnemy;
        private List<EnemyAI> roundEnemies = new List<EnemyAI>();

        void Awake()
        {
            Instance = this;
        }

        public PlayerControllerB GetHostPlayer()
        {
            return StartOfRound.Instance.localPlayerController;
        }

        public void StartOfRoundInitialization()
        {
            ReleaseControl();
            // Copying means later changes to SpawnedEnemies leave the cycle alone until the next
            // round start.
            roundEnemies = new List<EnemyAI>(RoundManager.Instance.SpawnedEnemies);
            ControlCompanyPlugin.Instance.logger.LogInfo($"Round started with {roundEnemies.Count} enemies to control.");
        }

        public void EndOfRoundCleanUp()
        {
            ReleaseControl();
            roundEnemies.Clear();
        }

        /// <summary>
        /// Steps control from the host to the round's first enemy, from each enemy to the next, and
        /// after the last back to the host.
        /// </summary>
        public void SwitchControl()
        {
            // With enemies [A, B], nobody controlled gives 0 (A), A gives 1 (B), and B gives 2,
            // which is past the end and releases. An enemy missing from the list gives -1 + 1 = 0,
            // and an empty list releases at once.
            int next = CurrentControlledEnemy == null ? 0 : roundEnemies.IndexOf(CurrentControlledEnemy.EnemyAI) + 1;
            if (next >= roundEnemies.Count)
            {
                ReleaseControl();
                return;
            }
            EnemyAI enemy = roundEnemies[next];
            CurrentControlledEnemy = new EnemyAIController(enemy);
            CurrentMode = Mode.ENEMY;
            enemy.ChangeOwnershipOfEnemy(GetHostPlayer().actualClientId);
            ControlCompanyPlugin.Instance.logger.LogInfo($"Took control of enemy {enemy.name}.");
        }

        private void ReleaseControl()
        {
            // Nothing is logged when no enemy was controlled.
            if (CurrentControlledEnemy != null)
                ControlCompanyPlugin.Instance.logger.LogInfo($"Released control of enemy {CurrentControlledEnemy.EnemyAI.name}, back to the host.");
            CurrentControlledEnemy = null;
            CurrentMode = Mode.HOST;
        }
    }
}
