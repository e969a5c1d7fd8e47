// Plain stand-in for Unity's MonoBehaviour, coroutines and script attributes: not the engine, only
// the members the game's scripts call. Engine.cs sends the messages and steps the coroutines.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awake, live, started;

        /// <summary>
        /// Runs at once to the first yield; Engine.Frame resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Method(methodName).Invoke(this, null));
        }

        public void StartCoroutine(string methodName, object value)
        {
            StartCoroutine((IEnumerator)Method(methodName).Invoke(this, new[] { value }));
        }

        public void StopAllCoroutines()
        {
            Engine.routines.RemoveAll(r => ReferenceEquals(r.owner, this));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }

        MethodInfo Method(string methodName)
        {
            return GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }

        internal override Component Copy()
        {
            var copy = (MonoBehaviour)base.Copy();
            copy.awake = copy.live = copy.started = false;
            return copy;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class SerializeField : Attribute
    {
    }

    public class TextAreaAttribute : Attribute
    {
        public TextAreaAttribute(int minLines, int maxLines) { }
    }
}
