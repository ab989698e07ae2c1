// Stand-in for the Unity engine (not Unity itself): the built-in components that the game's scripts
// use. Art and audio are blank placeholders; the audio device prints what plays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    [Flags]
    public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

    /// <summary>Moves its object by velocity each physics step; mass 1, no gravity.</summary>
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public RigidbodyConstraints2D constraints;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.deltaTime;
        }
    }

    /// <summary>A circle of radius around its object's position.</summary>
    public class Collider2D : Behaviour
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision2D
    {
        public Transform transform { get; }
        internal Collision2D(Transform other) { transform = other; }
    }

    public static class Physics2D
    {
        public static Collider2D[] OverlapCircleAll(Vector2 point, float radius)
        {
            return Engine.Colliders().FindAll(c => Vector2.Distance(c.transform.position, point) < c.radius + radius).ToArray();
        }
    }

    /// <summary>Holds each trigger's animation events; SetTrigger sends them to its object in time.</summary>
    public class Animator : Behaviour
    {
        internal readonly Dictionary<string, List<(string function, float time)>> events = new Dictionary<string, List<(string, float)>>();

        public void SetTrigger(string name)
        {
            if (events.TryGetValue(name, out var list))
                foreach (var (function, time) in list)
                    Engine.QueueAnimationEvent(this, function, time);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>The sound device: it prints a line for each clip it starts or stops.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f;
        public bool loop;
        private bool playing;

        public void Play()
        {
            playing = true;
            Console.WriteLine("[audio] play " + clip?.name);
        }

        public void Stop()
        {
            if (playing)
                Console.WriteLine("[audio] stop " + clip?.name);
            playing = false;
        }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public bool enabled = true;
        public Sprite sprite;
    }

    /// <summary>Orthographic, 5 world units from its centre to the top of a 1600 x 900 screen.</summary>
    public class Camera : Behaviour
    {
        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            const float width = 1600f, height = 900f, unitsPerPixel = 5f / (height / 2f);
            return transform.position + new Vector3((position.x - width / 2f) * unitsPerPixel, (position.y - height / 2f) * unitsPerPixel, position.z);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float minValue, maxValue = 1f, value;
    }
}

namespace UnityEngine.AI
{
    /// <summary>Walks straight to its destination at speed, halting at stoppingDistance.</summary>
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f, stoppingDistance;
        public bool isStopped, updateRotation = true, updateUpAxis = true;
        internal Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object { }
}
