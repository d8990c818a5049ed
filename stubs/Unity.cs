// Stand-in for the Unity engine and the Unity packages that the plug-in uses (Input System,
// TextMeshPro, Netcode): objects and components, a scene that loads and runs frames, layers and
// the keyboard. Engine is the stand-in's own: the host's part of loading a scene and running a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.InputSystem;

namespace UnityEngine
{
    public enum HideFlags { None = 0, HideAndDontSave = 61 }

#pragma warning disable CS0660, CS0661
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }
        public HideFlags hideFlags { get; set; }

        /// <summary>As in the engine, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        private static bool IsNull(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).keptOnLoad = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();
    }
#pragma warning restore CS0660, CS0661

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keptOnLoad;

        public GameObject(string name)
        {
            this.name = name;
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>Creates the component and calls its Awake, private or not, as the engine does.</summary>
        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    public class MonoBehaviour : Component { }

    public struct LayerMask
    {
        private static readonly string[] layers =
            { "Default", "Player", "LineOfSight", "HelmetVisor", "InteractableObject", "Props", "Enemies", "PlayerRagdoll", "PhysicsObject" };

        public int value;

        public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };
        public static int NameToLayer(string layerName) => Array.IndexOf(layers, layerName);
        public static string LayerToName(int layer) => layer < layers.Length ? layers[layer] : "";
        public static int GetMask(params string[] layerNames) =>
            layerNames.Select(NameToLayer).Where(layer => layer >= 0).Aggregate(0, (mask, layer) => mask | 1 << layer);
    }

    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();

        /// <summary>A new scene: every object not kept with DontDestroyOnLoad is destroyed.</summary>
        public static void LoadScene()
        {
            foreach (var gameObject in scene.Where(gameObject => !gameObject.keptOnLoad).ToList())
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(component => component.destroyed = true);
                scene.Remove(gameObject);
            }
        }

        /// <summary>One frame: the keys are down in it, and every live behaviour's Update runs.</summary>
        public static void RunFrame(params Key[] pressed)
        {
            Keyboard.current.pressed.UnionWith(pressed);
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>()) Call(behaviour, "Update");
            Keyboard.current.pressed.Clear();
        }

        internal static void Call(Component component, string message) =>
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, null);
    }
}

namespace UnityEngine.InputSystem
{
    public enum Key { F8, F9 }

    public class Keyboard
    {
        internal readonly HashSet<Key> pressed = new HashSet<Key>();

        public static Keyboard current { get; } = new Keyboard();

        public Controls.KeyControl this[Key key] => new Controls.KeyControl { wasPressedThisFrame = pressed.Contains(key) };
    }
}

namespace UnityEngine.InputSystem.Controls
{
    public class KeyControl
    {
        public bool wasPressedThisFrame { get; internal set; }
    }
}

namespace TMPro
{
    public class TMP_InputField
    {
        public string text = "";
    }
}

namespace Unity.Netcode
{
    public class NetworkBehaviour : UnityEngine.MonoBehaviour
    {
        public ulong OwnerClientId { get; internal set; }
    }
}
