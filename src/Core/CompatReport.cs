using System;
using System.Linq;
using System.Reflection;
using GameNetcodeStuff;
using HarmonyLib;

namespace ControlCompany.Core
{
    /// <summary>
    /// Logs the game version and what the mod patched at game start, and checks the
    /// reflected monster members still exist under their exact names. This turns into
    /// the first thing to look at in a bug report and catches a game update that
    /// renamed a member before anyone points a controlled player at it.
    /// </summary>
    internal static class CompatReport
    {
        /// <summary>
        /// Static, so the report runs once per game process even though the lobby scene reloads
        /// many times.
        /// </summary>
        private static bool done;

        /// <summary>
        /// DeclaredOnly restricts each lookup to one type; Find supplies the inheritance walk
        /// instead, so a member is found on whichever class in the chain declares it.
        /// </summary>
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public static void Run(Harmony harmony)
        {
            if (done) return;    // StartOfRound.Awake runs every time the lobby scene loads
            done = true;
            var log = ControlCompanyPlugin.Instance.logger;

            try
            {
                // -1 stands for no GameNetworkManager yet, so the line still logs rather than
                // throwing.
                int gameVersion = GameNetworkManager.Instance != null ? GameNetworkManager.Instance.gameVersionNum : -1;
                log.LogInfo($"[compat] ControlCompany {ControlCompanyPlugin.modVersion} on Lethal Company version number {gameVersion}");

                // The exact game members the per-monster controllers reflect.
                // If the game renames one, the matching ability is skipped -
                // this makes that visible up front. The walk-up matters: these live on
                // base classes, and GetField with DeclaredOnly doesn't see a
                // field declared on the parent.
                int missing = 0;
                // Every missing member is logged, not just the first, so one run lists all renames
                // after a game update.
                foreach (var (type, member) in Fields)
                    if (!Find(type, t => t.GetField(member, Flags) != null)) { missing++; log.LogWarning($"[compat] MISSING field {type.Name}.{member}"); }
                // Methods are matched by name only, so overloads count as found and a changed
                // signature is not detected.
                foreach (var (type, member) in Methods)
                    if (!Find(type, t => t.GetMethods(Flags).Any(m => m.Name == member))) { missing++; log.LogWarning($"[compat] MISSING method {type.Name}.{member}"); }

                // The list that is actually applied - a quick read on how deep
                // the mod reaches into vanilla this version.
                var patched = harmony.GetPatchedMethods().ToList();
                // The expected count is a fixed number that must be kept in step with the patch
                // classes by hand.
                log.LogInfo($"[compat] Harmony patches applied to {patched.Count} game methods (expected 11): {string.Join(", ", patched.Select(m => $"{m.DeclaringType.Name}.{m.Name}"))}");

                log.LogInfo(missing == 0
                    ? "[compat] All reflected game members found."
                    : $"[compat] {missing} reflected game member(s) missing - the matching monster abilities will be skipped.");
            }
            catch (Exception e) { log.LogWarning($"[compat] report failed: {e.Message}"); }
        }

        /// <summary>
        /// Walks from the type up through each base class until one passes the test; null BaseType
        /// past object ends the walk.
        /// </summary>
        private static bool Find(Type type, Func<Type, bool> test)
        {
            for (Type t = type; t != null; t = t.BaseType)
                if (test(t)) return true;
            return false;
        }

        /// <summary>
        /// Names must match the game's declared member names exactly, including case, because
        /// lookups use GetField with no case folding.
        /// </summary>
        private static readonly (Type, string)[] Fields =
        {
            (typeof(RadMechAI), "visibleThreatsMask"), (typeof(RadMechAI), "shootTimer"), (typeof(RadMechAI), "walkStepTimer"), (typeof(RadMechAI), "takingStep"),
            (typeof(FlowerSnakeEnemy), "leaping"), (typeof(JesterAI), "inKillAnimation"), (typeof(CentipedeAI), "clingingToDeadBody"), (typeof(ForestGiantAI), "inEatingPlayerAnimation"),
            (typeof(ClaySurgeonAI), "beatTimer"), (typeof(SpringManAI), "hasStopped"), (typeof(SpringManAI), "stoppingMovement"), (typeof(SpringManAI), "currentAnimSpeed"),
            (typeof(MaskedPlayerEnemy), "inKillAnimation"), (typeof(MaskedPlayerEnemy), "crouching"), (typeof(NutcrackerEnemyAI), "reloadingGun"), (typeof(DoorLock), "isDoorOpened"),
        };

        private static readonly (Type, string)[] Methods =
        {
            (typeof(PlayerControllerB), "NearOtherPlayers"),
            (typeof(BaboonBirdAI), "CanGrabScrap"), (typeof(BaboonBirdAI), "GrabItemAndSync"), (typeof(BaboonBirdAI), "DropHeldItemAndSync"),
            (typeof(CentipedeAI), "RaycastToCeiling"),
            (typeof(HoarderBugAI), "ChooseNestPosition"), (typeof(HoarderBugAI), "GrabTargetItemIfClose"), (typeof(HoarderBugAI), "DropItemAndCallDropRPC"),
            (typeof(FlowermanAI), "DropPlayerBody"),
            (typeof(Turret), "SwitchTurretMode"),
            (typeof(MaskedPlayerEnemy), "TeleportMaskedEnemyAndSync"),
        };
    }
}
