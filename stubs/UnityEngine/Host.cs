// Stand-in for the Unity engine, which these machines lack (see README.md). Unity has no such class:
// Host does the part of the program that loads the toolkit, running frames of the engine's loop and
// setting what a scene file, the device and the user would.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<Object> objects = new List<Object>();

        /// <summary>
        /// What Application.systemLanguage answers.
        /// </summary>
        public static SystemLanguage SystemLanguage = SystemLanguage.English;

        /// <summary>
        /// The label of the IMGUI button that the user clicks: the next GUILayout.Button with it
        /// returns true.
        /// </summary>
        public static string Click;

        /// <summary>
        /// The labels that GUILayout drew since the last Frame or Reset.
        /// </summary>
        public static readonly List<string> Drawn = new List<string>();

        /// <summary>
        /// Advances the clock and runs one frame: Start where it is due, Update, then the coroutines,
        /// with keyUp released in it.
        /// </summary>
        public static void Frame(float deltaTime, KeyCode keyUp = KeyCode.None)
        {
            Time.frameCount++;
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            Input.keyUp = keyUp;
            Drawn.Clear();
            foreach (var behaviour in objects.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.active && !behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Send("Start");
                }
            }
            foreach (var behaviour in objects.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.active && behaviour.started)
                {
                    behaviour.Send("Update");
                }
            }
            foreach (var coroutine in Coroutine.running.ToArray())
            {
                if (Coroutine.running.Contains(coroutine) && coroutine.Due)
                {
                    coroutine.Step();
                }
            }
            Input.keyUp = KeyCode.None;
        }

        /// <summary>
        /// Sets a serialized field by name, as a scene file would.
        /// </summary>
        public static void Set(Object target, string field, object value)
        {
            for (var type = target.GetType(); ; type = type.BaseType)
            {
                var info = type.GetField(field, Object.DeclaredMembers);
                if (info != null)
                {
                    info.SetValue(target, value);
                    return;
                }
            }
        }

        /// <summary>
        /// What the canvas does to a graphic: the vertex count of the mesh it populates.
        /// </summary>
        public static int BuildMesh(UI.Graphic graphic) => graphic.BuildMesh();

        /// <summary>
        /// Unloads every object and sets the clock to 0.
        /// </summary>
        public static void Reset()
        {
            foreach (var obj in objects)
            {
                obj.destroyed = true;
            }
            objects.Clear();
            Coroutine.running.Clear();
            Time.time = 0;
            Time.deltaTime = 0;
            Time.frameCount = 0;
            Drawn.Clear();
            Click = null;
            SystemLanguage = SystemLanguage.English;
        }
    }
}
