/*
 * Reads the General/DisableModForSelf switch from the plug-in's config when the component wakes,
 * writing false to the file when the key is absent. It then publishes the component as Instance,
 * and it needs ControlCompanyPlugin.Instance to be set first.
 */
using UnityEngine;

namespace ControlCompany.Core.Config
{
    public class ConfigManager : MonoBehaviour
    {
        public static ConfigManager Instance;

        public bool DisableModForSelf;

        void Awake()
        {
            Instance = this;
            DisableModForSelf = ControlCompanyPlugin.Instance.Config.Bind("General", "DisableModForSelf", false,
                "Turns the mod off for yourself: no control of enemies, and hosted lobbies are not tagged.").Value;
        }
    }
}
