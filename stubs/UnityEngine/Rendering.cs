// Stand-in for Unity's engine (UnityEngine), not Unity itself: the assets, renderers and orthographic
// cameras that the game's scripts call. Nothing is drawn; the typed command `look` reads them.
using Host;

namespace UnityEngine
{
    /// <summary>Art is a blank placeholder, known by its name.</summary>
    public sealed class Sprite : Object { }

    public sealed class Font : Object { }

    public sealed class Material : Object { }

    public class Renderer : Component
    {
        public string sortingLayerName = "Default";
        public int sortingOrder;
        public Material material;
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public sealed class MeshRenderer : Renderer { }

    public enum TextAlignment { Left, Center }

    public enum TextAnchor { UpperLeft, MiddleCenter }

    public sealed class TextMesh : Component
    {
        public string text = "";
        public TextAlignment alignment;
        public TextAnchor anchor;
        public float characterSize = 1;
        public int fontSize;
        public Font font;
        public Color color = new Color(1, 1, 1, 1);
    }

    public sealed class ParticleSystem : Component { }

    /// <summary>An orthographic camera of size 5 on the watch's 320 x 320 pixel screen: 32 pixels a
    /// world unit, screen origin at the bottom left.</summary>
    public sealed class Camera : Component
    {
        internal const float Size = 5, Pixels = 320;

        /// <summary>The active camera tagged MainCamera.</summary>
        public static Camera main { get { return Engine.MainCamera(); } }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 eye = transform.position;
            float unit = 2 * Size / Pixels;
            return new Vector3(eye.x + (screen.x - Pixels / 2) * unit, eye.y + (screen.y - Pixels / 2) * unit, eye.z + screen.z);
        }

        /// <summary>The pixel that shows the world point, or null when the point is out of view.</summary>
        internal Vector3? PixelOf(Vector3 world)
        {
            Vector3 eye = transform.position;
            float dx = world.x - eye.x, dy = world.y - eye.y;
            if (System.Math.Abs(dx) > Size || System.Math.Abs(dy) > Size) return null;
            float pixels = Pixels / (2 * Size);
            return new Vector3(Pixels / 2 + dx * pixels, Pixels / 2 + dy * pixels, 0);
        }

        /// <summary>A ray from the camera's plane through the pixel, along +z.</summary>
        public Ray ScreenPointToRay(Vector3 screen)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0)), new Vector3(0, 0, 1));
        }
    }
}
