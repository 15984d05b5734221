// Stand-in for Unity's built-in components: camera, 2D physics without collisions, renderers, audio, particles and WWW.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The active enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.InScene())
                {
                    Camera cam = go.tag == "MainCamera" && go.activeInHierarchy ? go.GetComponent<Camera>() : null;
                    if (cam != null && cam.enabled)
                        return cam;
                }
                return null;
            }
        }

        float PixelsPerUnit
        {
            get { return Screen.height / (2f * orthographicSize); }
        }

        /// <summary>
        /// Treats the camera as orthographic, unrotated and looking along +z, where Unity also
        /// handles rotation and perspective; with Screen.height 1080 and orthographicSize 5, one
        /// unit is 108 pixels.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) / PixelsPerUnit, c.y + (p.y - Screen.height / 2f) / PixelsPerUnit, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) * PixelsPerUnit + Screen.width / 2f, (p.y - c.y) * PixelsPerUnit + Screen.height / 2f, p.z - c.z);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public float drag;
        public float angularDrag = 0.05f;
        public float gravityScale = 1f;
        public float mass = 1f;
        Vector2 force;
        float torque;

        public void AddForce(Vector2 f)
        {
            force = force + f;
        }

        public void AddTorque(float t)
        {
            torque += t;
        }

        /// <summary>One step: forces, gravity, drag, then position and z rotation advance.</summary>
        internal void Step(float dt)
        {
            // Engine calls this once per frame with that frame's delta time and there are no
            // collisions; gravity is fixed at 9.81 downwards times gravityScale, Unity's default
            // Physics2D.gravity.
            if (dt <= 0)
                return;
            velocity = velocity + force / mass * Time.fixedDeltaTime;
            angularVelocity += torque * Mathf.Rad2Deg * Time.fixedDeltaTime / mass;
            force = Vector2.zero;
            torque = 0;
            velocity = velocity + new Vector2(0, -9.81f * gravityScale * dt);
            velocity = velocity * (1f / (1f + dt * drag));
            angularVelocity *= 1f / (1f + dt * angularDrag);
            transform.position = transform.position + (Vector3)(velocity * dt);
            transform.eulerAngles = transform.eulerAngles + new Vector3(0, 0, angularVelocity * dt);
        }
    }

    public class Collider2D : Behaviour
    {
        internal virtual bool Contains(Vector2 point)
        {
            return false;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;

        internal override bool Contains(Vector2 point)
        {
            // An axis-aligned box centred on the position: rotation and any offset are ignored,
            // unlike Unity's BoxCollider2D.
            Vector3 s = transform.lossyScale;
            Vector2 c = (Vector2)transform.position;
            return Math.Abs(point.x - c.x) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(point.y - c.y) <= Math.Abs(size.y * s.y) / 2;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Contains(Vector2 point)
        {
            Vector3 s = transform.lossyScale;
            Vector2 c = (Vector2)transform.position;
            return Vector2.Distance(point, c) <= radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }

        public static implicit operator bool(RaycastHit2D hit)
        {
            return hit.collider != null;
        }
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction this is a point test: the enabled collider whose bounds hold the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // Direction is ignored: the hit is the first enabled collider, in creation order, that
            // holds the origin, where Unity casts along the ray and returns the nearest hit.
            foreach (GameObject go in Engine.InScene())
            {
                if (!go.activeInHierarchy)
                    continue;
                foreach (Collider2D c in go.GetComponents<Collider2D>())
                {
                    if (c.enabled && c.Contains(origin))
                        return new RaycastHit2D { collider = c, point = origin };
                }
            }
            return new RaycastHit2D();
        }
    }

    public static class LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

        public static int NameToLayer(string layerName)
        {
            // An unknown name is added as a new layer here, whereas Unity returns -1 for it.
            if (!names.Contains(layerName))
                names.Add(layerName);
            return names.IndexOf(layerName);
        }
    }

    public class Texture : Object
    {
        public int width = 1;
        public int height = 1;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture;

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, name = texture == null ? "sprite" : texture.name };
        }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

        public void SetTextureOffset(string propertyName, Vector2 offset)
        {
            offsets[propertyName] = offset;
        }
    }

    public static class RenderSettings
    {
        public static Material skybox;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material own;

        /// <summary>Like Unity, the first read gives this renderer its own material.</summary>
        public Material material
        {
            get
            {
                if (own == null)
                    own = new Material();
                return own;
            }
        }

        /// <summary>This renderer's own materials: the stand-in's renderers have one.</summary>
        public Material[] materials
        {
            get { return new Material[] { material }; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class TrailRenderer : Renderer
    {
        public Color startColor = Color.white;
        public float startWidth = 0.1f;
    }

    public class ParticleSystem : Component
    {
        internal Color startColor = Color.white;
        public bool isPlaying;

        public struct MinMaxGradient
        {
            public Color color;

            public static implicit operator MinMaxGradient(Color c)
            {
                return new MinMaxGradient { color = c };
            }
        }

        public struct MainModule
        {
            internal ParticleSystem system;

            public MinMaxGradient startColor
            {
                get { return new MinMaxGradient { color = system.startColor }; }
                set { system.startColor = value.color; }
            }
        }

        public MainModule main
        {
            get { return new MainModule { system = this }; }
        }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public float time;
        bool playing;
        double startedAt;

        public bool isPlaying
        {
            // Ends once the clip's length in unscaled seconds has passed since Play, or never when
            // looping; with no clip it lasts 1 s, where Unity plays nothing.
            get { return playing && (loop || Time.unscaledTimeAsDouble < startedAt + (clip == null ? 1f : clip.length)); }
        }

        public void Play()
        {
            playing = true;
            time = 0;
            startedAt = Time.unscaledTimeAsDouble;
        }
    }

    /// <summary>An HTTP GET; a failed request ends with empty text.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<string> request;

        public WWW(string url)
        {
            request = client.GetStringAsync(url);
        }

        internal bool WaitDone()
        {
            try
            {
                request.Wait(TimeSpan.FromSeconds(10));
            }
            catch (Exception)
            {
            }
            return true;
        }

        public string text
        {
            get
            {
                WaitDone();
                return request.IsCompletedSuccessfully ? request.Result : "";
            }
        }

        public static string EscapeURL(string s)
        {
            return System.Net.WebUtility.UrlEncode(s);
        }
    }
}
