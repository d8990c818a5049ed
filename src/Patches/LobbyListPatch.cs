using HarmonyLib;
using UnityEngine;
using ControlCompany.Core.Extentions;
using ControlCompany.Core.Config;
using System.Linq;

namespace ControlCompany.Patches
{
    class LobbyListPatch
    {
        /// <summary>
        /// Zero-width space: invisible in the lobby name but searchable, so the lobby browser can
        /// pick out lobbies running this mod.
        /// </summary>
        public const char SERVER_NAME_FILTER = '\u200B';

        [HarmonyPatch(typeof(MenuManager), nameof(MenuManager.ConfirmHostButton))]
        [HarmonyPrefix]
        private static void AddServerNameChar(MenuManager __instance)
        {
            string lobbyName = __instance.lobbyNameInputField.text;

            //don't add the filter character if the mod is disabled or the server is to be kept private
            if (!ConfigManager.Instance.DisableModForSelf && __instance.hostSettings_LobbyPublic)
            {
                // Checked first so re-hosting does not stack markers. For "MyLobby" (7 chars) the
                // marker goes at index 5, before "by"; names of 3 chars or fewer get it at the
                // front.
                if (!lobbyName.Contains(SERVER_NAME_FILTER))
                    //add a hidden character at the end of the server name so the server browser can filter for the player
                    lobbyName = lobbyName.Length > 3 ? lobbyName.Insert(lobbyName.Length - 2, SERVER_NAME_FILTER.ToString()) : SERVER_NAME_FILTER + lobbyName;

                // Trim lets a name with leading spaces that already starts with the tag keep it
                // without a second prefix.
                if (!lobbyName.Trim().StartsWith("[MODDED]"))
                    //add [MODDED] before the server name
                    lobbyName = "[MODDED] " + lobbyName;

                __instance.lobbyNameInputField.text = lobbyName;
            }
            else
                //remove non vanilla chars
                __instance.lobbyNameInputField.text = lobbyName.RemoveChar(SERVER_NAME_FILTER);

        }
    }
}
