/*
 * Limits the HUD while someone other than the host is in control: scanning and health UI updates
 * run only in HOST mode.
 */
using ControlCompany.Core;
using GameNetcodeStuff;
using HarmonyLib;
using UnityEngine;

namespace ControlCompany.Patches
{
    [HarmonyPatch(typeof(HUDManager))]
    class HUDManagerPatch
    {
        [HarmonyPatch(nameof(HUDManager.CanPlayerScan))]
        [HarmonyPostfix]
        private static void CanPlayerScanPostfix(ref bool __result)
        {
            // Only ever turns true into false: a scan the game already refused stays refused, and
            // with no ControlCenter the result is left untouched.
            if (!__result || ControlCenter.Instance == null) return;
            __result = ControlCenter.Instance.CurrentMode == ControlCenter.Mode.HOST;
        }

        [HarmonyPatch(nameof(HUDManager.UpdateHealthUI))]
        [HarmonyPrefix]
        private static bool UpdateHealthUIPrefix()
        {
            if (ControlCenter.Instance == null) return true;
            return ControlCenter.Instance.CurrentMode == ControlCenter.Mode.HOST; //no sfx for healing or damage when the client in control takes damage
        }
    }
}
