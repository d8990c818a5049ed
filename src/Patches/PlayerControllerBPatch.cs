/*
 * Ignores local mouse look input unless the control center is in HOST mode; with no ControlCenter
 * the game's look code runs as normal.
 */
using ControlCompany.Core;
using HarmonyLib;
using UnityEngine;

namespace ControlCompany.Patches
{
    [HarmonyPatch(typeof(GameNetcodeStuff.PlayerControllerB))]
    class PlayerControllerBPatch
    {
        [HarmonyPatch(nameof(GameNetcodeStuff.PlayerControllerB.PlayerLookInput))]
        [HarmonyPrefix]
        private static bool PlayerLookInputPrefix()
        {
            if (ControlCenter.Instance == null) return true;
            return ControlCenter.Instance.CurrentMode == ControlCenter.Mode.HOST; //prevent looking around with client mouse input
        }
    }
}
