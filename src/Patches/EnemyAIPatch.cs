/*
 * Stops the game from handing the enemy under player control to another client while the control
 * center is in enemy mode. Both prefixes apply the same rule, one to ChangeOwnershipOfEnemy and
 * one to ChangeEnemyOwnerServerRpc; returning false skips the game's method.
 */
using ControlCompany.Core;
using ControlCompany.Core.Extentions;
using HarmonyLib;

namespace ControlCompany.Patches
{
    [HarmonyPatch(typeof(EnemyAI))]
    class EnemyAIPatch
    {
        [HarmonyPatch(nameof(EnemyAI.ChangeOwnershipOfEnemy))]
        [HarmonyPrefix]
        private static bool ChangeOwnershipOfEnemyPrefix(EnemyAI __instance, ref ulong newOwnerClientId)
        {
            if (ControlCenter.Instance == null || ControlCenter.Instance.CurrentMode != ControlCenter.Mode.ENEMY) return true;
            if (ControlCenter.Instance.CurrentControlledEnemy == null) return true;
            // A transfer to the host, or one made while the controller is AI-controlled, always
            // proceeds.
            bool process = ControlCenter.Instance.GetHostPlayer().actualClientId == newOwnerClientId || ControlCenter.Instance.CurrentControlledEnemy.IsAIControlled;
            if (ControlCenter.Instance.CurrentControlledEnemy.GetType() == typeof(EnemyAIController))
            {
                // For an EnemyAIController only the controlled enemy is held. If X is controlled,
                // moving X to client 2 is skipped, while moving another enemy Y runs. Other
                // controller types block every transfer that is not to the host.
                process = process || ControlCenter.Instance.CurrentControlledEnemy.EnemyAI != __instance;
            }
            return process;
        }

        [HarmonyPatch(nameof(EnemyAI.ChangeEnemyOwnerServerRpc))]
        [HarmonyPrefix]
        private static bool ChangeEnemyOwnerServerRpcPrefix(EnemyAI __instance, ref ulong clientId)
        {
            if (ControlCenter.Instance == null || ControlCenter.Instance.CurrentMode != ControlCenter.Mode.ENEMY) return true;
            if (ControlCenter.Instance.CurrentControlledEnemy == null) return true;
            bool process = ControlCenter.Instance.GetHostPlayer().actualClientId == clientId || ControlCenter.Instance.CurrentControlledEnemy.IsAIControlled;
            if (ControlCenter.Instance.CurrentControlledEnemy.GetType() == typeof(EnemyAIController))
            {
                process = process || ControlCenter.Instance.CurrentControlledEnemy.EnemyAI != __instance;
            }
            return process;
        }
    }
}
