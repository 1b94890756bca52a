// Stand-in for the Unity engine, which these machines lack (see README.md): MonoBehaviour, its
// messages, found by name whatever their access, and coroutines.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool awoken, started, active;

        public Coroutine StartCoroutine(IEnumerator routine) => new Coroutine(this, routine);

        internal void Enable()
        {
            if (active)
            {
                return;
            }
            active = true;
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            Send("OnEnable");
        }

        internal void Disable()
        {
            active = false;
            Coroutine.running.RemoveAll(coroutine => coroutine.owner == this);
        }

        internal void Send(string message)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var method = type.GetMethod(message, DeclaredMembers, null, Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(this, null);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Runs to its first yield when started, then on after its owner's Update: after WaitForSeconds
    /// once that much time has passed, after anything else the next frame.
    /// </summary>
    public sealed class Coroutine
    {
        internal static readonly List<Coroutine> running = new List<Coroutine>();
        internal readonly MonoBehaviour owner;
        readonly IEnumerator routine;
        int yieldFrame;
        float wakeTime;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            this.routine = routine;
            running.Add(this);
            Step();
        }

        internal bool Due => Time.frameCount > yieldFrame && Time.time >= wakeTime;

        internal void Step()
        {
            if (!routine.MoveNext())
            {
                running.Remove(this);
                return;
            }
            yieldFrame = Time.frameCount;
            wakeTime = Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }
}
