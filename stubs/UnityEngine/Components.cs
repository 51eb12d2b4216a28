// Stand-in for Unity's built-in components that the game uses: the 2D physics parts
// (CircleCollider2D, BoxCollider2D, Rigidbody2D, Collision2D) and AudioSource, which prints what it plays.
using System;

namespace UnityEngine
{
    public class CircleCollider2D : Component
    {
        public float radius = 0.5f;

        public Bounds bounds => new Bounds { extents = new Vector3(radius, radius, 0f) };
    }

    public class BoxCollider2D : Component
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collision2D
    {
        public Collision2D(GameObject other) => gameObject = other;

        public GameObject gameObject { get; }
    }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => Console.WriteLine("Play: " + gameObject.name + " (" + clip?.name + ")");

        public void Pause() => Console.WriteLine("Pause: " + gameObject.name + " (" + clip?.name + ")");

        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Play once: " + gameObject.name + " (" + clip?.name + ")");
    }
}
