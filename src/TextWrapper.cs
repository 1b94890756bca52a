using UnityEngine;
using UnityEngine.UI;

namespace TORVEVIK.UnityToolkit
{
    /// <summary>
    /// Text of the UI Text on the same object.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class TextWrapper : MonoBehaviour
    {
        public string text
        {
            get => GetComponent<Text>().text;
            set => GetComponent<Text>().text = value;
        }
    }

}
