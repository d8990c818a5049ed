using ControlCompany.Core;
using HarmonyLib;

namespace ControlCompany.Patches
{
    class StartOfRoundPatch
    {
        [HarmonyPatch(typeof(StartOfRound), nameof(StartOfRound.ShipHasLeft))]
        [HarmonyPrefix]
        private static void ShipHasLeftPrefix()
        {
            // Runs before the game handles the ship leaving, so control state is reset while round
            // objects still exist.
            if (ControlCenter.Instance != null)
                ControlCenter.Instance.EndOfRoundCleanUp();
        }

        /// <summary>
        /// Bound to RefreshEnemiesList rather than round start, as initialization needs the
        /// populated enemy list.
        /// </summary>
        [HarmonyPatch(typeof(RoundManager), nameof(RoundManager.RefreshEnemiesList))]  //this is ran after the enemy list is populated
        [HarmonyPostfix]
        private static void RefreshEnemiesListPostfix()
        {
            if (ControlCenter.Instance != null)
                ControlCenter.Instance.StartOfRoundInitialization();
        }

        [HarmonyPatch(typeof(StartOfRound), nameof(StartOfRound.Awake))]
        [HarmonyPostfix]
        private static void CreateControlCenter()
        {
            // Logs the Lethal Company version and the patched methods so bug
            // reports are self-diagnosing, and catches a game version whose
            // reflected members have been renamed before it bites in a match.
            try { CompatReport.Run(ControlCompanyPlugin.Instance.HarmonyInstance); }
            catch (System.Exception e) { ControlCompanyPlugin.Instance.logger.LogWarning($"[compat] report could not run: {e.Message}"); }
            // With the mod disabled for self, no ControlCenter is created, and every patch that
            // checks ControlCenter.Instance for null falls back to vanilla behaviour.
            if(!Core.Config.ConfigManager.Instance.DisableModForSelf)
            {
                var controlCenterGO = new UnityEngine.GameObject("control_company_control_center");
                controlCenterGO.AddComponent<ControlCenter>();
                controlCenterGO.AddComponent<Core.UI.UIManager>();
            }
        }
    }
}
