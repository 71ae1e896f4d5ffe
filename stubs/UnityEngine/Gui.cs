// Stand-in for the Unity engine's GUI, camera, art and sound, with no pixels and no sound: GUI
// elements with screen rects and a hit test, texts, cameras, textures, materials and audio state.
namespace UnityEngine
{
    public class GUIElement : Behaviour { }

    public sealed class GUITexture : GUIElement
    {
        public Texture texture;
        public Rect pixelInset;
        /// <summary>The viewport position of the object in pixels, offset by pixelInset.</summary>
        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public sealed class GUIText : GUIElement
    {
        public string text = "";
    }

    public sealed class TextMesh : Component
    {
        public string text = "";
    }

    public sealed class GUILayer : Behaviour
    {
        /// <summary>The topmost (highest z) enabled GUITexture under the point, or null.</summary>
        public GUIElement HitTest(Vector3 point)
        {
            GUITexture top = null;
            foreach (GUITexture t in Engine.All<GUITexture>())
                if (t.enabled && t.GetScreenRect().Contains(point) && (top == null || t.transform.position.z >= top.transform.position.z)) top = t;
            return top;
        }
    }

    public enum ScaleMode { StretchToFill }

    /// <summary>Immediate-mode drawing that draws nothing.</summary>
    public static class GUI
    {
        public static Matrix4x4 matrix { get; set; }
        public static void DrawTexture(Rect position, Texture image) { }
        public static void DrawTexture(Rect position, Texture image, ScaleMode mode) { }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivot) { }
    }

    public static class Screen
    {
        public static int width { get { return 960; } }
        public static int height { get { return 640; } }
    }

    public sealed class Camera : Behaviour
    {
        /// <summary>The enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.All<Camera>().Find(c => c.tag == "MainCamera" && c.enabled); }
        }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
    }

    public class Texture : Object { }
    public sealed class Texture2D : Texture { }

    public sealed class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public sealed class Renderer : Component
    {
        public Material material = new Material();
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public void Play() { }
        public void Stop() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text = "";
    }
}
