// Stand-in for the Unity engine, which these machines lack (see README.md): immediate-mode GUI that
// records what it draws in Host.Drawn and answers the button named by Host.Click.
namespace UnityEngine
{
    public static class GUILayout
    {
        public static void BeginHorizontal(string style)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void Label(string text)
        {
            Host.Drawn.Add(text);
        }

        public static bool Button(string text, GUIStyle style)
        {
            Host.Drawn.Add(text);
            if (text != Host.Click)
            {
                return false;
            }
            Host.Click = null;
            return true;
        }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; } = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }
}
