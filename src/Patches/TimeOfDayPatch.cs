/*
 * Skips the vote to leave early outside HOST mode; with no ControlCenter the vote runs unchanged.
 */
using ControlCompany.Core;
using HarmonyLib;

namespace ControlCompany.Patches
{
    [HarmonyPatch(typeof(TimeOfDay))]
    class TimeOfDayPatch
    {
        [HarmonyPatch(nameof(TimeOfDay.VoteShipToLeaveEarly))]
        [HarmonyPrefix]
        private static bool VoteToLeaveEarly()
        {
            if (ControlCenter.Instance == null) return true;
            return ControlCenter.Instance.CurrentMode == ControlCenter.Mode.HOST; //don't allow the client to vote to leave early
        }
    }
}
