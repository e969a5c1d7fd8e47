// Plain stand-in for the Unity engine's components and assets that the game's scripts use
// (Animator, AudioSource, AudioClip, Camera, ParticleSystem, Sprite, Mesh, 2D colliders): not the
// engine. Nothing is drawn or heard: an animator records its parameters, a played clip is printed,
// and missing art is a blank, named placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        public void SetTrigger(string name) { parameters[name] = 1; }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public bool GetBool(string name) { return GetFloat(name) != 0; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return parameters.TryGetValue(name, out var value) ? value : 0; }

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.parameters = new Dictionary<string, float>(parameters);
            return copy;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
    }

    public class ParticleSystem : Component
    {
        float rate;

        public EmissionModule emission { get { return new EmissionModule { system = this }; } }

        /// <summary>
        /// Writes through to its system.
        /// </summary>
        public struct EmissionModule
        {
            internal ParticleSystem system;

            public float rateOverTime { get { return system.rate; } set { system.rate = value; } }
        }
    }

    public class Sprite : Object
    {
    }

    public class Mesh : Object
    {
        public Vector3[] vertices;
    }

    public class Collider2D : Behaviour
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }
}
