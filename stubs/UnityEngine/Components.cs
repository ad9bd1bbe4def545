// Stands in for the Unity engine, which can't be had here: the camera, sound, animation, sprite and
// UI text components. Sounds and triggers print one line each.
using System;
using System.Linq;

namespace UnityEngine
{
    // Looks along +z from its position with its vertical field of view.
    public class Camera : Component
    {
        public float fieldOfView = 60f;

        public static Camera main => Host.Objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float TanHalf => (float)Math.Tan(fieldOfView * Math.PI / 360.0);
        static float Aspect => (float)Screen.width / Screen.height;

        public Vector3 ScreenToViewportPoint(Vector3 position) => new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);

        public Ray ScreenPointToRay(Vector3 pos) => new Ray(transform.position,
            new Vector3((2f * pos.x / Screen.width - 1f) * TanHalf * Aspect, (2f * pos.y / Screen.height - 1f) * TanHalf, 1f));

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = position - transform.position;
            return new Vector3((d.x / (d.z * TanHalf * Aspect) + 1f) * Screen.width / 2f, (d.y / (d.z * TanHalf) + 1f) * Screen.height / 2f, d.z);
        }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        public void Play() { Console.WriteLine("[sound] " + clip.name); }
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        // A silent placeholder.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) { Console.WriteLine("[animator] " + gameObject.name + ": " + name); }
    }

    public class SpriteRenderer : Component { }

    public struct LayerMask { }

    namespace UI
    {
        public class Text : Component
        {
            public string text;
        }
    }
}
