// Stand-in for the engine's components (UnityEngine): cameras and rays against colliders laid out
// at screen areas, triggers, rigidbodies, and audio, animators, lights and movies that record what
// they are asked to do. Plain: no drawing, no sound, no physics engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Ray ScreenPointToRay(Vector3 position)
        {
            // The ray always starts at the camera and points along world forward, carrying the
            // screen point and camera for Physics.Raycast, while Unity projects the point through
            // the camera's view.
            return new Ray(transform.position, Vector3.forward) { camera = this, screenPoint = position };
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        internal Camera camera;
        internal Vector2 screenPoint;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; camera = null; screenPoint = Vector2.zero; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    /// <summary>
    /// A collider occupies an area of the screen (mouse coordinates) at a distance; the cameras
    /// listed see it (none listed: every camera). A trigger is a box around its object instead.
    /// </summary>
    public class Collider : Behaviour
    {
        public Rect screenArea;
        public float distance = 10;
        public Camera[] cameras = new Camera[0];
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy && gameObject.inScene; } }

        internal bool SeenBy(Camera cam)
        {
            if (cameras.Length == 0) return true;
            foreach (Camera c in cameras) if (c == cam) return true;
            return false;
        }

        internal bool Holds(Vector3 p)
        {
            Vector3 c = transform.position;
            return System.Math.Abs(p.x - c.x) <= size.x / 2 && System.Math.Abs(p.y - c.y) <= size.y / 2 && System.Math.Abs(p.z - c.z) <= size.z / 2;
        }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active collider that the ray's camera sees at the ray's screen point.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            // Hits come from each collider's screen area and set distance rather than from the
            // ray's origin and direction, while Unity tests collider geometry along the ray.
            hitInfo = new RaycastHit();
            if (ray.camera == null || !ray.camera.gameObject.activeInHierarchy) return false;
            foreach (Collider c in Host.Colliders())
            {
                if (c.isTrigger || c.distance > maxDistance || !c.screenArea.Contains(ray.screenPoint) || !c.SeenBy(ray.camera)) continue;
                if (hitInfo.collider == null || c.distance < hitInfo.distance) hitInfo = new RaycastHit { collider = c, distance = c.distance };
            }
            return hitInfo.collider != null;
        }
    }

    public enum ForceMode { Acceleration }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Only acceleration is asked for: the velocity changes by it over the frame.</summary>
        public void AddForce(Vector3 force, ForceMode mode) { velocity += force * Time.deltaTime; }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        private float vol = 1;
        public AudioClip clip;

        public float volume
        {
            get { return vol; }
            set { if (value != vol) Host.Log("volume of " + name + " set to " + value); vol = value; }
        }

        public void Play() { Host.Log("sound " + clip?.name + " played on " + name); }
        public void PlayOneShot(AudioClip c) { Host.Log("sound " + c?.name + " played on " + name); }
        public void Stop() { Host.Log("sound stopped on " + name); }
    }

    public class Animator : Behaviour
    {
        private Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string param, bool value)
        {
            if (bools.TryGetValue(param, out bool old) && old == value) return;
            bools[param] = value;
            Host.Log("animator " + name + " " + param + "=" + (value ? "true" : "false"));
        }

        internal override void Cloned() { bools = new Dictionary<string, bool>(bools); }
    }

    public class Animation : Behaviour
    {
        public bool Play() { Host.Log("animation played on " + name); return true; }
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Material
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        internal override void Cloned() { material = new Material { mainTexture = material.mainTexture }; }
    }

    public class GUIText : Behaviour
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Texture : Object
    {
        public int width, height;
        public Texture() { }
        public Texture(string name, int width, int height) { this.name = name; this.width = width; this.height = height; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Both do nothing here, so the texture keeps no pixels, while Unity stores the pixel and
        /// uploads it on Apply.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { }
        public void Apply() { }
    }

    public class MovieTexture : Texture
    {
        public bool isPlaying { get; private set; }
        public MovieTexture(string name) { this.name = name; }
        public void Play() { isPlaying = true; Host.Log("movie " + name + " playing"); }
    }

    public static class Debug
    {
        /// <summary>
        /// Draws nothing, while Unity shows the line in the editor's scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }
}
