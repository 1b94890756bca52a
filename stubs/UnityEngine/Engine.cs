// Stand-in for the Unity engine, which these machines lack (see README.md): Time, Input, Debug,
// Application and the attributes that the toolkit uses.
using System;

namespace UnityEngine
{
    /// <summary>
    /// The clock that Host.Frame advances; with no time scale, scaled and unscaled time are one.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }

        public static float unscaledTime => time;

        public static float deltaTime { get; internal set; }

        internal static int frameCount;
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        internal static KeyCode keyUp;

        /// <summary>
        /// True during the frame in which the key was released.
        /// </summary>
        public static bool GetKeyUp(KeyCode key) => key == keyUp;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.Error.WriteLine(message);
    }

    public enum SystemLanguage
    {
        English,
        French,
        German,
        Unknown
    }

    public static class Application
    {
        public static SystemLanguage systemLanguage => Host.SystemLanguage;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TextAreaAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredType;

        public RequireComponent(Type requiredType)
        {
            this.requiredType = requiredType;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName;
        public string fileName;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
        }
    }
}
