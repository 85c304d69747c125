// Stand-in for the Unity engine: the built-in components the scripts use. They hold their values
// (Animator records its triggers and bools, AudioSource its clip and whether it plays); nothing is
// drawn or heard, and bodies do not move by themselves. Physics2D answers queries from the scene's
// BoxCollider2D boxes (rotation ignored).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class Font : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
    }

    public enum RigidbodyConstraints2D { None = 0, FreezePositionY = 2 }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
        public RigidbodyConstraints2D constraints;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider { }

    public class Joint2D : Behaviour
    {
        public Rigidbody2D connectedBody;
    }

    public class AnchoredJoint2D : Joint2D { }
    public class HingeJoint2D : AnchoredJoint2D { }

    public struct RaycastHit2D
    {
        public Vector2 point;
        public float distance;
        public Collider2D collider;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        static IEnumerable<(BoxCollider2D box, Vector2 min, Vector2 max)> Boxes(int layerMask) =>
            Host.objects.Where(go => go.activeInHierarchy && (layerMask & (1 << go.layer)) != 0)
                .SelectMany(go => go.components.OfType<BoxCollider2D>())
                .Where(b => b.enabled)
                .Select(b =>
                {
                    Vector3 s = b.transform.localScale;
                    for (Transform p = b.transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
                    Vector2 c = b.transform.position + new Vector3(b.offset.x * s.x, b.offset.y * s.y, 0);
                    Vector2 half = new Vector2(Math.Abs(b.size.x * s.x) / 2, Math.Abs(b.size.y * s.y) / 2);
                    return (b, c - half, c + half);
                });

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            float len = direction.magnitude;
            Vector2 dir = len > 0 ? direction * (1 / len) : Vector2.zero;
            var best = new RaycastHit2D { distance = float.PositiveInfinity };
            foreach (var (box, min, max) in Boxes(layerMask))
            {
                // Slab test; a ray that starts inside a box hits it at distance 0.
                float near = 0, far = distance;
                bool miss = false;
                for (int axis = 0; axis < 2 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? dir.x : dir.y;
                    float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                    if (d == 0) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (!miss && near < best.distance)
                    best = new RaycastHit2D { collider = box, distance = near, point = origin + dir * near };
            }
            return best.collider != null ? best : default;
        }

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask = DefaultRaycastLayers)
        {
            foreach (var (box, min, max) in Boxes(layerMask))
            {
                var nearest = new Vector2(Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y));
                if (Vector2.Distance(point, nearest) <= radius) return box;
            }
            return null;
        }
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;

        // The first enabled camera tagged "MainCamera".
        public static Camera main =>
            Host.objects.Where(go => go.activeInHierarchy && go.tag == "MainCamera")
                .Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        // Orthographic projection onto the view of this camera.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            float aspect = (float)Screen.width / Screen.height;
            return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect,
                               c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
        }

        /// <summary>
        /// fieldOfView is never used: every camera projects orthographically and ignores its
        /// rotation here, while Unity uses a perspective projection for a perspective camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) =>
            new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
    }

    public class Animator : Behaviour
    {
        // What the scripts asked of it, in order: the host's record, since nothing is animated.
        [NonSerialized] public readonly List<string> triggers = new List<string>();
        [NonSerialized] readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetTrigger(string name) => triggers.Add(name);
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }

    public class ParticleSystem : Component
    {
        public struct Particle { public Vector3 position { get; set; } }

        public struct MainModule
        {
            readonly ParticleSystem system;
            internal MainModule(ParticleSystem system) { this.system = system; }
            public int maxParticles { get => system.maxParticles; set => system.maxParticles = value; }
        }

        int maxParticles = 1000;
        [NonSerialized] Particle[] particles = new Particle[0];

        public MainModule main => new MainModule(this);
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No particles are emitted: GetParticles returns only what SetParticles stored, so a
        /// playing system reports zero, unlike Unity.
        /// </summary>
        public void Play() => isPlaying = true;

        public int GetParticles(Particle[] buffer)
        {
            int n = Math.Min(buffer.Length, particles.Length);
            Array.Copy(particles, buffer, n);
            return n;
        }

        public void SetParticles(Particle[] buffer, int size) => particles = buffer.Take(size).ToArray();
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }
        // The clips played with PlayOneShot, in order: the host's record, since nothing is heard.
        [NonSerialized] public readonly List<AudioClip> oneShots = new List<AudioClip>();

        /// <summary>
        /// isPlaying stays true until Stop is called, while Unity clears it when a non-looping clip
        /// ends.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => oneShots.Add(clip);

        // As in Unity: a temporary object plays the clip and goes away.
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume = 1f)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            // Destroyed at once here, while Unity keeps the object for the clip's length.
            Object.Destroy(go);
        }
    }

    public static class AudioListener
    {
        public static bool pause { get; set; }
    }
}
