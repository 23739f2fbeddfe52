// Stand-in for the Unity components the scripts in src/ use: sound, physics bodies and colliders,
// renderers, canvas groups and the terrain. Nothing is simulated or drawn; a sound played is printed.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            PlayOneShot(clip);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1)
        {
            if (!enabled || !gameObject.activeInHierarchy)
                Console.WriteLine("Can not play a disabled audio source");
            else
                Console.WriteLine("Sound: " + clip?.name);
        }

        public void Stop()
        {
        }
    }

    public enum RigidbodyConstraints
    {
        None = 0,
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    /// <summary>A flat terrain: every point is at the set height.</summary>
    public class Terrain : Behaviour
    {
        public float height;

        public static Terrain activeTerrain { get { return Object.FindObjectOfType<Terrain>(); } }

        public float SampleHeight(Vector3 worldPosition)
        {
            return height;
        }
    }
}
