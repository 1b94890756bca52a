// Stand-in for the Unity engine, which these machines lack (see README.md): an Animator that keeps
// its triggers with no state machine behind them, and AnimationCurve.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Component
    {
        /// <summary>
        /// What the animator controller declares; set by the scene.
        /// </summary>
        public AnimatorControllerParameter[] parameters = new AnimatorControllerParameter[0];

        readonly HashSet<int> triggers = new HashSet<int>();

        public static int StringToHash(string name) => name.GetHashCode();

        public void SetTrigger(string name) => SetTrigger(StringToHash(name));

        public void SetTrigger(int id) => triggers.Add(id);

        public void ResetTrigger(string name) => ResetTrigger(StringToHash(name));

        public void ResetTrigger(int id) => triggers.Remove(id);

        public bool GetBool(string name) => triggers.Contains(StringToHash(name));
    }

    public class AnimatorControllerParameter
    {
        public string name;

        public int nameHash => Animator.StringToHash(name);
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    /// <summary>
    /// Linear between its keyframes, and flat before the first and after the last.
    /// </summary>
    [Serializable]
    public class AnimationCurve
    {
        readonly Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys;
        }

        public float Evaluate(float time)
        {
            if (keys.Length == 0)
            {
                return 0;
            }
            for (int i = 0; i < keys.Length; i++)
            {
                if (time < keys[i].time)
                {
                    return i == 0 ? keys[0].value
                        : Mathf.Lerp(keys[i - 1].value, keys[i].value, (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
                }
            }
            return keys[keys.Length - 1].value;
        }
    }
}
