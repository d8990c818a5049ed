/*
 * Skips the ear-ringing effect outside HOST mode; with no ControlCenter it runs as normal.
 */
using ControlCompany.Core;
using HarmonyLib;

namespace ControlCompany.Patches
{
    [HarmonyPatch(typeof(SoundManager))]
    class SoundManagerPatch
    {
        [HarmonyPatch(nameof(SoundManager.SetEarsRinging))]
        [HarmonyPrefix]
        private static bool SetEarsRingingPrefix()
        {
            if (ControlCenter.Instance == null) return true;
            return ControlCenter.Instance.CurrentMode == ControlCenter.Mode.HOST; //a nearby explosion won't trigger the ear ringing effect
        }
    }
}
