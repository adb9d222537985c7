// Stand-in for the Unity engine: the built-in components the scripts use. Nothing is simulated,
// drawn or heard; forces change velocities, and sounds and animations print one line each.
using System;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;

        /// <summary>Adds force / mass over one 0.02 s step to the velocity.</summary>
        public void AddForce(Vector3 force) => velocity = velocity + force * (Time.deltaTime / mass);

        public void AddTorque(float x, float y, float z) => angularVelocity = angularVelocity + new Vector3(x, y, z) * (Time.deltaTime / mass);
    }

    public class Collider : Behaviour { }
    public class SphereCollider : Collider { }
    public class CapsuleCollider : Collider { }

    /// <summary>Filled by the host when it reports a collision.</summary>
    public class Collision
    {
        public Vector3 relativeVelocity;
        public ContactPoint[] contacts = new ContactPoint[0];
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1);
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine("PlayOneShot " + clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Console.WriteLine("PlayClipAtPoint " + clip);
    }

    public class Animation : Behaviour
    {
        public bool Play(string animation)
        {
            Console.WriteLine("Animation.Play " + animation);
            return true;
        }
    }

    public class Texture2D : Object { }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public override string ToString() => color.ToString();
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
        public Material material = new Material();
    }

    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
    }
}
