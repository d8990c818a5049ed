// Stand-in for the overload PatchAll(Type) that the mod loader's Harmony build has and Lib.Harmony
// lacks: it applies one patch class, handing on to the real Harmony.
using System;

namespace HarmonyLib
{
    public static class HarmonyPatchAllType
    {
        public static void PatchAll(this Harmony harmony, Type type) => harmony.CreateClassProcessor(type).Patch();
    }
}
