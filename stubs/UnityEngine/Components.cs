// Stand-in for the Unity engine: the components and assets the scripts use; nothing is drawn or heard,
// but what a script starts or stops can be read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Sees along its forward axis (+z): in perspective by fieldOfView, or orthographic by
    /// orthographicSize, over the whole screen.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public bool orthographic;
        public float orthographicSize = 5f;

        /// <summary>
        /// The first active camera tagged MainCamera.
        /// </summary>
        public static Camera main => Engine.Components<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera");

        public Ray ViewportPointToRay(Vector3 position)
        {
            float halfHeight = orthographic ? orthographicSize : (float)System.Math.Tan(fieldOfView * System.Math.PI / 360);
            var offset = new Vector3((2 * position.x - 1) * halfHeight * Screen.width / Screen.height, (2 * position.y - 1) * halfHeight, 0);
            return orthographic
                ? new Ray(transform.position + transform.rotation * offset, transform.rotation * Vector3.forward)
                : new Ray(transform.position, transform.rotation * (offset + Vector3.forward));
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0));
        }

        /// <summary>
        /// The point under a screen position, position.z in front of the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Ray ray = ScreenPointToRay(position);
            return ray.origin + ray.direction * (position.z / Vector3.Dot(ray.direction, transform.rotation * Vector3.forward));
        }
    }

    public class Renderer : Component
    {
        Material own;

        /// <summary>
        /// The renderer's own material: a blank one until one is set.
        /// </summary>
        public Material material { get => own ??= new Material(); set => own = value; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    /// <summary>
    /// Colours by shader property name; color is "_Color". An unset colour reads as (0, 0, 0, 0).
    /// </summary>
    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;

        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color value) ? value : default;

        public void SetColor(string propertyName, Color value)
        {
            colors[propertyName] = value;
        }
    }

    public class Texture : Object
    {
    }

    public class MovieTexture : Texture
    {
        public bool loop;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    /// <summary>
    /// Plays when its object wakes, unless playOnAwake is cleared.
    /// </summary>
    public class ParticleSystem : Component
    {
        public bool playOnAwake = true;

        public bool isPlaying { get; private set; }

        void Awake()
        {
            isPlaying = playOnAwake;
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// Marks an object as a moving body: its colliders fire OnTriggerEnter on trigger volumes.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
    }

    /// <summary>
    /// A box of size around the object's origin, placed, turned and scaled with it.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// How far along the ray the box starts, or -1 if the ray misses it.
        /// </summary>
        internal float Hit(Ray ray)
        {
            Vector3 origin = transform.InverseTransformPoint(ray.origin), direction = transform.InverseTransformVector(ray.direction);
            float near = 0f, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float low = -size[i] / 2, high = size[i] / 2;
                if (System.Math.Abs(direction[i]) < 1e-9f)
                {
                    if (origin[i] < low || origin[i] > high)
                    {
                        return -1f;
                    }
                    continue;
                }
                float t1 = (low - origin[i]) / direction[i], t2 = (high - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(t1, t2));
                far = System.Math.Min(far, System.Math.Max(t1, t2));
                if (near > far)
                {
                    return -1f;
                }
            }
            return near;
        }

        /// <summary>
        /// Whether the world-aligned bounds of the two boxes overlap.
        /// </summary>
        internal bool Overlaps(BoxCollider other)
        {
            Vector3[] a = Corners(), b = other.Corners();
            for (int i = 0; i < 3; i++)
            {
                if (a.Max(p => p[i]) < b.Min(p => p[i]) || b.Max(p => p[i]) < a.Min(p => p[i]))
                {
                    return false;
                }
            }
            return true;
        }

        Vector3[] Corners()
        {
            var corners = new Vector3[8];
            for (int i = 0; i < 8; i++)
            {
                corners[i] = transform.TransformPoint(Vector3.Scale(size, new Vector3((i & 1) - 0.5f, (i >> 1 & 1) - 0.5f, (i >> 2) - 0.5f)));
            }
            return corners;
        }
    }
}
