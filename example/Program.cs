// The start: plays the mod loader's part (it loads the plug-in) and the game's, from typed
// commands on standard input, one a line; prints what the game then shows.
using System;
using System.Collections.Generic;
using ControlCompany;
using UnityEngine;
using UnityEngine.InputSystem;

var loader = new GameObject("BepInEx_Manager");
UnityEngine.Object.DontDestroyOnLoad(loader);
loader.AddComponent<ControlCompanyPlugin>();

var menu = new MenuManager();
var hud = new HUDManager();
var sound = new SoundManager();
var timeOfDay = new TimeOfDay();
var enemies = new List<EnemyAI>();

string line;
while ((line = Console.ReadLine()) != null)
{
    // Only the first space splits, so the command is the first word and the argument keeps any
    // later spaces. A blank line gives the command "" and lands in the unknown-command branch.
    var words = line.Split(' ', 2);
    string argument = words.Length > 1 ? words[1] : "";
    try
    {
        switch (words[0])
        {
            case "lobby":
                // LoadScene destroys every object not kept on load, and the new StartOfRound's
                // Awake then sets Instance and a fresh local player.
                Engine.LoadScene();
                new GameObject("StartOfRound").AddComponent<StartOfRound>();
                break;
            case "host":
            case "host-private":
                menu.hostSettings_LobbyPublic = words[0] == "host";
                menu.lobbyNameInputField.text = argument;
                menu.ConfirmHostButton();
                // The zero-width space is printed as a visible escape so the output shows where it
                // sits in the hosted name.
                Console.WriteLine("lobby: " + menu.hostedLobbyName.Replace("\u200B", "\\u200B"));
                break;
            case "spawn":
                // The argument must name a type in the assembly that defines EnemyAI. GetType with
                // true throws for an unknown name, which the catch below prints. The enemy's list
                // index is what the "owner" commands take.
                enemies.Add((EnemyAI)new GameObject(argument).AddComponent(typeof(EnemyAI).Assembly.GetType(argument, true)));
                Console.WriteLine($"spawned {enemies.Count - 1} {argument}");
                break;
            case "round":
                RoundManager.Instance.RefreshEnemiesList();
                break;
            case "press":
                Engine.RunFrame(Enum.Parse<Key>(argument));
                break;
            case "leave":
                StartOfRound.Instance.ShipHasLeft();
                break;
            case "owner":
            case "owner-rpc":
                // The argument is "index clientId": for example, "owner 0 2" asks enemy 0 to pass
                // to client 2, and the printed owner shows what the call left in place.
                var numbers = argument.Split(' ');
                EnemyAI enemy = enemies[int.Parse(numbers[0])];
                if (words[0] == "owner") enemy.ChangeOwnershipOfEnemy(ulong.Parse(numbers[1]));
                else enemy.ChangeEnemyOwnerServerRpc(ulong.Parse(numbers[1]));
                Console.WriteLine($"enemy {numbers[0]} owner: {enemy.OwnerClientId}");
                break;
            case "scan":
                Console.WriteLine(hud.CanPlayerScan() ? "scan: allowed" : "scan: refused");
                break;
            case "health":
                hud.UpdateHealthUI(int.Parse(argument));
                Console.WriteLine($"health shown: {hud.shownHealth}");
                break;
            case "look":
                var player = StartOfRound.Instance.localPlayerController;
                float yaw = player.cameraYaw;
                player.PlayerLookInput();
                // The yaw is compared before and after the look call, so "held" means the call
                // turned nothing.
                Console.WriteLine(player.cameraYaw != yaw ? "look: turned" : "look: held");
                break;
            case "ears":
                // Resetting first makes the printout reflect only this call.
                sound.earsRinging = false;
                sound.SetEarsRinging();
                Console.WriteLine($"ears ringing: {(sound.earsRinging ? "yes" : "no")}");
                break;
            case "vote":
                timeOfDay.VoteShipToLeaveEarly();
                Console.WriteLine($"votes to leave: {timeOfDay.votesForShipToLeaveEarly}");
                break;
            default:
                Console.WriteLine($"unknown command: {line}");
                break;
        }
    }
    catch (Exception e)
    {
        // Parse errors, bad enemy indexes, unknown types and commands that need StartOfRound
        // before any "lobby" all end here. The loop then reads the next line.
        Console.WriteLine($"error: {e.Message}");
    }
}
