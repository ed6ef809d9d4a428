// Stands in for Unity's built-in components and assets (Camera, renderers, sprites, text mesh,
// audio, colliders): they keep their state; sounds become printed lines, nothing is drawn.
using System.Globalization;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor { get; set; }
        public Rect rect { get; set; } = new Rect(0, 0, 1, 1);

        public static Camera main
        {
            get
            {
                // Returns the first enabled Camera on an active object, in creation order and
                // whatever its tag, unlike Unity, where Camera.main is the first enabled camera
                // tagged MainCamera.
                foreach (GameObject go in Host.Objects)
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public Ray ScreenPointToRay(Vector3 position) { return new Ray(position); }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public Sprite() { name = ""; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            return new Sprite { name = texture.name };
        }
    }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
    }

    public class AudioClip : Object { }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { Play(clip); }
        /// <summary>
        /// Does nothing here, unlike Unity, which stops the source's playback.
        /// </summary>
        public void Stop() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Play(clip); }

        private static void Play(AudioClip clip)
        {
            Host.Print("sound " + (clip == null ? "(none)" : clip.name) + " (volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture) + ")");
        }
    }

    /// <summary>Centre and size are in the stand-in camera's world units, which are screen pixels.</summary>
    public class BoxCollider : Behaviour
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; }

        internal float Near { get { return transform.position.z + center.z - size.z / 2; } }

        internal bool Contains(Vector3 point)
        {
            float cx = transform.position.x + center.x, cy = transform.position.y + center.y;
            return enabled && System.Math.Abs(point.x - cx) <= size.x / 2 && System.Math.Abs(point.y - cy) <= size.y / 2;
        }
    }
}
