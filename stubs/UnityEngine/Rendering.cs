// Stand-in for Unity's rendering types (Unity engine, not available here): Camera, Canvas,
// Renderer, MeshRenderer, SkinnedMeshRenderer, LineRenderer, TrailRenderer, Material, Shader,
// Texture, Texture2D and Sprite. Nothing is drawn: they hold what the game sets and give it back.
// Camera.main is the first enabled, active camera tagged "MainCamera"; the camera's screen/world
// conversions use plain perspective maths with Screen's size.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A camera: field of view and clip planes; Camera.main finds the one tagged MainCamera.</summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;

        public float nearClipPlane { get; set; } = 0.3f;

        public float farClipPlane { get; set; } = 1000f;

        public float depth { get; set; }

        public float aspect { get { return pixelWidth / (float)pixelHeight; } }

        public int pixelWidth { get { return Screen.width; } }

        public int pixelHeight { get { return Screen.height; } }

        /// <summary>The first enabled camera on an active object tagged "MainCamera", or null.</summary>
        public static Camera main
        {
            get
            {
                foreach (Camera l_cam in EngineLoop.s_cameras)
                    if (!l_cam.m_destroyed && l_cam.isActiveAndEnabled && l_cam.m_gameObject.m_tag == "MainCamera") return l_cam;
                return null;
            }
        }

        /// <summary>A world point to screen pixels; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 l_local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float l_tan = (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
            float l_z = Math.Abs(l_local.z) < 1e-6f ? 1e-6f : l_local.z;
            float l_x = l_local.x / (l_z * l_tan * aspect);
            float l_y = l_local.y / (l_z * l_tan);
            return new Vector3((l_x + 1f) * 0.5f * pixelWidth, (l_y + 1f) * 0.5f * pixelHeight, l_local.z);
        }

        /// <summary>Screen pixels (z = distance in front of the camera) to a world point.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float l_tan = (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
            float l_x = (position.x / pixelWidth * 2f - 1f) * l_tan * aspect * position.z;
            float l_y = (position.y / pixelHeight * 2f - 1f) * l_tan * position.z;
            return transform.position + transform.rotation * new Vector3(l_x, l_y, position.z);
        }

        /// <summary>The unit world direction from the camera through a screen point.</summary>
        internal Vector3 ScreenDirection(Vector2 a_screen)
        {
            return (ScreenToWorldPoint(new Vector3(a_screen.x, a_screen.y, 1f)) - transform.position).normalized;
        }

        internal override void OnAttached() { EngineLoop.s_cameras.Add(this); }

        internal override void OnDetached() { EngineLoop.s_cameras.Remove(this); }
    }

    /// <summary>A UI canvas; keeps the camera it is drawn with.</summary>
    [RequireComponent(typeof(RectTransform))]
    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    /// <summary>Something drawn: its enabled flag and material.</summary>
    public class Renderer : Component
    {
        private Material m_material;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial { get; set; }

        /// <summary>The renderer's own material (a copy of sharedMaterial made on first use, as in Unity).</summary>
        public Material material
        {
            get
            {
                if (m_material == null) m_material = sharedMaterial != null ? new Material(sharedMaterial) : new Material((Shader)null) { name = "Default-Material" };
                return m_material;
            }
            set { m_material = value; }
        }

        public int sortingOrder { get; set; }
    }

    /// <summary>Draws a mesh.</summary>
    public class MeshRenderer : Renderer
    {
    }

    /// <summary>Draws a skinned (animated) mesh.</summary>
    public class SkinnedMeshRenderer : Renderer
    {
    }

    /// <summary>Draws a line through points; keeps the points, colours and widths.</summary>
    public class LineRenderer : Renderer
    {
        private List<Vector3> m_positions = new List<Vector3>();

        public Color startColor { get; set; } = Color.white;

        public Color endColor { get; set; } = Color.white;

        public float startWidth { get; set; } = 1f;

        public float endWidth { get; set; } = 1f;

        public bool useWorldSpace { get; set; } = true;

        public int positionCount
        {
            get { return m_positions.Count; }
            set
            {
                while (m_positions.Count < value) m_positions.Add(Vector3.zero);
                if (m_positions.Count > value) m_positions.RemoveRange(Math.Max(0, value), m_positions.Count - Math.Max(0, value));
            }
        }

        /// <summary>Sets a point, growing the line if needed.</summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0) return;
            if (index >= m_positions.Count) positionCount = index + 1;
            m_positions[index] = position;
        }

        public Vector3 GetPosition(int index) { return m_positions[index]; }

        public void SetColors(Color start, Color end) { startColor = start; endColor = end; }

        public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }

        public void SetVertexCount(int count) { positionCount = count; }

        internal override void ResetClonedState() { m_positions = new List<Vector3>(m_positions); }
    }

    /// <summary>Draws a trail behind a moving object.</summary>
    public class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;

        public float startWidth { get; set; } = 1f;

        public float endWidth { get; set; } = 1f;

        public void Clear() { }
    }

    /// <summary>A material: its shader, colour, main texture and texture offsets.</summary>
    public class Material : Object
    {
        private Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        public Material(Shader shader)
        {
            this.shader = shader;
            m_name = shader != null ? shader.name : "";
        }

        public Material(Material source)
        {
            shader = source.shader;
            color = source.color;
            mainTexture = source.mainTexture;
            m_offsets = new Dictionary<string, Vector2>(source.m_offsets);
            m_name = source.m_name;
        }

        public Shader shader { get; set; }

        public Color color { get; set; } = Color.white;

        public Texture mainTexture { get; set; }

        public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }

        public void SetTextureOffset(string name, Vector2 value) { m_offsets[name] = value; }

        public Vector2 GetTextureOffset(string name) { return m_offsets.TryGetValue(name, out Vector2 l_v) ? l_v : Vector2.zero; }
    }

    /// <summary>A shader, known only by name.</summary>
    public class Shader : Object
    {
        /// <summary>A shader with that name (there are no real shaders to miss).</summary>
        public static Shader Find(string name) { return new Shader { m_name = name ?? "" }; }
    }

    /// <summary>An image.</summary>
    public class Texture : Object
    {
        public virtual int width { get; set; }

        public virtual int height { get; set; }
    }

    /// <summary>An image of a given size (no pixels are kept).</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    /// <summary>A 2D image for the UI.</summary>
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public Rect rect { get; private set; }

        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot };
        }
    }
}
