/*
 * Checks what loading the plug-in patches, that each lobby gets one ControlCenter and one
 * UIManager, how hosted lobby names are tagged and marked, and how the DisableModForSelf switch
 * changes both. The tests share one process-wide game and run one at a time.
 */
using System.IO;
using System.Linq;
using ControlCompany.Core;
using ControlCompany.Core.Config;
using ControlCompany.Core.UI;
using HarmonyLib;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ControlCompany.Tests
{
    public class LobbyTests
    {
        /// <summary>
        /// Returns the name the game ends up hosting after the typed name passes through
        /// ConfirmHostButton.
        /// </summary>
        private static string Host(string typedName, bool isPublic)
        {
            var menu = new MenuManager { hostSettings_LobbyPublic = isPublic };
            menu.lobbyNameInputField.text = typedName;
            menu.ConfirmHostButton();
            return menu.hostedLobbyName;
        }

        [Fact]
        public void LoadingPatchesElevenGameMethodsAndTheLobbyGetsAControlCenter()
        {
            foreach (var patch in new[] { "ControlCompanyPlugin", "HUDManagerPatch", "StartOfRoundPatch", "PlayerControllerBPatch", "EnemyAIPatch", "TimeOfDayPatch", "SoundManagerPatch", "LobbyListPatch" })
                Assert.Contains($"Patched {patch}", Game.StartLog);
            Assert.Equal(11, Harmony.GetAllPatchedMethods().Count());

            Game.Lobby();
            Assert.Single(Object.FindObjectsOfType<ControlCenter>());
            Assert.Single(Object.FindObjectsOfType<UIManager>());
            Assert.Equal(ControlCenter.Mode.HOST, ControlCenter.Instance.CurrentMode);
        }

        [Fact]
        public void APublicLobbyIsTaggedAndMarkedOnce()
        {
            // A public lobby gets the tag and one zero-width mark, and hosting that result again
            // changes nothing.
            string hosted = Host("MyLobby", true);
            Assert.Equal("[MODDED] MyLob\u200Bby", hosted);
            Assert.Equal(hosted, Host(hosted, true));
        }

        /// <summary>
        /// The rows cover a mark being added, leading spaces and an existing tag being kept without
        /// doubling, an already-marked name getting no second mark, and a private lobby having its
        /// marks removed without any tag being added.
        /// </summary>
        [Theory]
        [InlineData("abc", true, "[MODDED] \u200Babc")]
        [InlineData("  [MODDED] Base", true, "  [MODDED] Ba\u200Bse")]
        [InlineData("My\u200BLobby", true, "[MODDED] My\u200BLobby")]
        [InlineData("[MODDED] My\u200BLob\u200Bby", false, "[MODDED] MyLobby")]
        public void LobbyNameRules(string typedName, bool isPublic, string hostedName)
        {
            Assert.Equal(hostedName, Host(typedName, isPublic));
        }

        [Fact]
        public void SwitchedOffForSelfTheLobbyGetsNoControlCenterAndNamesAreOnlyCleaned()
        {
            // The first load wrote the default false, which is then overwritten with true.
            Assert.Contains("[General]", File.ReadAllText(Game.ConfigPath));
            Assert.Contains("DisableModForSelf = false", File.ReadAllText(Game.ConfigPath));
            File.WriteAllText(Game.ConfigPath, "[General]\nDisableModForSelf = true\n");
            // A new ConfigManager rereads the file. It is kept on load so it survives the lobby
            // loads below.
            Object.DontDestroyOnLoad(new GameObject("config").AddComponent<ConfigManager>());
            try
            {
                Game.Lobby();
                Assert.Empty(Object.FindObjectsOfType<ControlCenter>());
                // == is used because a destroyed object, such as the previous lobby's
                // ControlCenter, compares equal to null.
                Assert.True(ControlCenter.Instance == null);
                Assert.Equal(HoldTests.Free, HoldTests.HostPlayer());
                Assert.Equal("MyLobby", Host("MyLob\u200Bby", true));
            }
            finally
            {
                // Deleting the file and binding again writes the default false back, so later
                // tests see the mod switched on.
                File.Delete(Game.ConfigPath);
                Object.DontDestroyOnLoad(new GameObject("config").AddComponent<ConfigManager>());
            }
        }
    }
}
