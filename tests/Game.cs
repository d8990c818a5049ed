using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.InputSystem;

namespace ControlCompany.Tests
{
    /// <summary>
    /// Plays the loader's and the game's part: the plug-in is loaded once a process, as the loader
    /// does, in a fresh folder without a config file, and the first lobby is loaded.
    /// </summary>
    static class Game
    {
        public static readonly string ConfigPath = Path.Combine("BepInEx", "config", "ControlCompany.ControlCompany.cfg");
        public static readonly string StartLog;

        static Game()
        {
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            StartLog = Log(() =>
            {
                var loader = new GameObject("BepInEx_Manager");
                UnityEngine.Object.DontDestroyOnLoad(loader);
                loader.AddComponent<ControlCompanyPlugin>();
                Lobby();
            });
        }

        public static string Log(Action action)
        {
            var output = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log);
            try { action(); }
            finally { Console.SetOut(output); }
            return log.ToString();
        }

        public static void Lobby()
        {
            Engine.LoadScene();
            new GameObject("StartOfRound").AddComponent<StartOfRound>();
        }

        /// <summary>A new lobby, and a round started with these enemies.</summary>
        public static EnemyAI[] Round(params string[] enemyTypes)
        {
            Lobby();
            var enemies = enemyTypes.Select(type => (EnemyAI)new GameObject(type).AddComponent(typeof(EnemyAI).Assembly.GetType(type))).ToArray();
            RoundManager.Instance.RefreshEnemiesList();
            return enemies;
        }

        public static string Press(Key key) => Log(() => Engine.RunFrame(key));
    }
}
