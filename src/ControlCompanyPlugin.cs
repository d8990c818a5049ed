/*
 * Boots the mod under BepInEx. Awake records the plugin as the shared Instance and creates the log
 * source that other code reaches through Instance.logger. It then applies each Harmony patch class
 * in turn and spawns a hidden, persistent object carrying ConfigManager. Each patch class is
 * applied on its own, so one class that fails to bind only logs an error and the rest still load.
 */
using BepInEx;
using HarmonyLib;
using Unity.Netcode;
using BepInEx.Logging;
using ControlCompany.Patches;
using GameNetcodeStuff;
using UnityEngine;
using ControlCompany.Core;
using System;
using BepInEx.Configuration;
using System.Reflection.Emit;
using ControlCompany.Core.Config;

namespace ControlCompany
{
    [BepInPlugin(modGUID, modName, modVersion)]
    public class ControlCompanyPlugin : BaseUnityPlugin
    {
        private const string modGUID = "ControlCompany.ControlCompany";
        private const string modName = "ControlCompany";
        internal const string modVersion = "1.3.4";

        readonly Harmony harmony = new Harmony(modGUID);

        public static ControlCompanyPlugin Instance;
        internal ManualLogSource logger;
        private bool isInitialized;
        private bool ranInitializationScripts;

        internal Harmony HarmonyInstance => harmony;  //used by CompatReport



        void Awake()
        {
            // Only the first plugin becomes Instance; a later Awake keeps the existing one but
            // still runs the rest of the setup.
            if (Instance == null)
            {
                Instance = this;
            }

            logger = BepInEx.Logging.Logger.CreateLogSource(modGUID);

            logger.LogInfo($"Loaded {modName}. Patching.");
            this.ApplyPatches();
            logger.LogInfo($"Completed patching. Initializing.");
            var configManagerGO = new GameObject("control_company_config_manager");
            configManagerGO.AddComponent<ConfigManager>();
            // HideAndDontSave keeps the object out of the hierarchy and out of scene saves, and
            // DontDestroyOnLoad keeps it, with its ConfigManager, alive across scene changes.
            configManagerGO.hideFlags = HideFlags.HideAndDontSave;
            DontDestroyOnLoad(configManagerGO);
            logger.LogInfo($"Completed initialization.");

            isInitialized = true;

        }

        private void ApplyPatches()
        {
            this.Patch(typeof(ControlCompanyPlugin));
            this.Patch(typeof(HUDManagerPatch));
            this.Patch(typeof(StartOfRoundPatch));
            this.Patch(typeof(PlayerControllerBPatch));
            this.Patch(typeof(EnemyAIPatch));
            this.Patch(typeof(TimeOfDayPatch));
            this.Patch(typeof(SoundManagerPatch));
            this.Patch(typeof(LobbyListPatch));
        }

        private void Patch(Type patchClass)
        {
            // The try confines a failure to this one class: the error is logged and ApplyPatches
            // carries on with the next.
            try
            {
                this.harmony.PatchAll(patchClass);
                this.logger.LogInfo($"Patched {patchClass.Name}");
            }
            catch (Exception e)
            {
                this.logger.LogError($"FAILED to apply {patchClass.Name} - the game probably changed the method it targets: {e}");
            }
        }
    }
}
