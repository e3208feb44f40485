// Stand-in for the rest of the engine's (Unity's) API that the scripts call: time, input, logging,
// quitting, scenes, the resource lookup and the inspector attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Alpha1 = 49, Alpha2 = 50 }

    // Set by the host through Engine; a button or key press lasts one frame.
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> buttons_down = new HashSet<string>();
        internal static readonly HashSet<KeyCode> keys_down = new HashSet<KeyCode>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
        public static bool GetButtonDown(string buttonName) => buttons_down.Contains(buttonName);
        public static bool GetKeyDown(KeyCode key) => keys_down.Contains(key);

        internal static void EndFrame()
        {
            buttons_down.Clear();
            keys_down.Clear();
        }

        internal static void Reset()
        {
            axes.Clear();
            EndFrame();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;
    }

    public static class Resources
    {
        // Every object of that type, inactive ones and prefabs included, in an array of that type.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            var found = Engine.objects.Cast<Object>().Concat(Engine.objects.SelectMany(g => g.components))
                .Where(o => !o.destroyed && type.IsInstanceOfType(o)).ToArray();
            var array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        public int order { get; }
        public DefaultExecutionOrder(int order) { this.order = order; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Engine.active_scene };

        // The current scene's objects go at the end of the frame, and the scene that the host
        // registered under that name is built again.
        public static void LoadScene(string sceneName) => Engine.scene_to_load = sceneName;
    }
}

namespace UnityEngine.EventSystems
{
    // Only so that the namespace the scripts import exists; none of its types are used.
    internal static class Namespace { }
}
