// Stand-in for the Unity engine: cameras, renderers, textures, GUI text and labels; nothing is drawn,
// what the scripts ask for is kept to be read.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material material = new Material(null);
    }

    public class LineRenderer : Renderer
    {
        public Vector3[] positions = new Vector3[0];
        public float startWidth, endWidth;

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
        public void SetVertexCount(int count) { Array.Resize(ref positions, count); }
        public void SetPosition(int index, Vector3 position) { positions[index] = position; }
    }

    public class Material : Object
    {
        public Shader shader;
        public Texture2D mainTexture;

        public Material(Shader shader) { this.shader = shader; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Texture2D : Object
    {
    }

    public class GUIText : Component
    {
        public string text;
        public int fontSize;
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }

    public static class GUI
    {
        public static void Label(Rect position, string text) { Player.Log("Label " + text); }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields; Unity's Screen.width and height are read-only.
        /// </summary>
        public static int width = 640, height = 600;
    }

    // An orthographic camera, one world unit to a pixel, the screen's centre on the camera's x and y.
    public class Camera : Component
    {
        /// <summary>
        /// The first active object with a Camera, whereas Unity's Camera.main takes the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                var g = Player.objects.FirstOrDefault(o => o.activeInHierarchy && o.GetComponent<Camera>());
                return g != null ? g.GetComponent<Camera>() : null;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + position - new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            return position - transform.position + new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            var point = ScreenToWorldPoint(new Vector3(position.x, position.y, 0));
            return new Ray { origin = point };
        }
    }
}
