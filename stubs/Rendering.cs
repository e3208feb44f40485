// Stand-in for the engine's (Unity's) rendering and animation components, kept as state only:
// renderers and materials, lights, cameras, texts, the animator's parameters and particle systems.
// Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader in this stub, unlike Unity, which returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        /// <summary>
        /// The shader argument is dropped in this stub, whereas a Unity material keeps the shader
        /// it is built with.
        /// </summary>
        public Material(Shader shader) { }

        public Material(Material source)
        {
            name = source.name;
            colors = new Dictionary<string, Color>(source.colors);
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetColor(string property, Color value) => colors[property] = value;
        public Color GetColor(string property) => colors.TryGetValue(property, out var c) ? c : default;
        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out var f) ? f : 0;
    }

    public class Renderer : Component
    {
        Material[] materials = new Material[1];
        bool own_copy;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get => materials.Length > 0 ? materials[0] : null;
            set { materials = new[] { value }; own_copy = false; }
        }

        public Material[] sharedMaterials { get => (Material[])materials.Clone(); set => materials = (Material[])value.Clone(); }

        // The renderer's own copy of its first material, made on first use.
        public Material material
        {
            get
            {
                if (!own_copy)
                {
                    materials[0] = materials[0] == null ? new Material((Shader)null) : new Material(materials[0]);
                    own_copy = true;
                }
                return materials[0];
            }
            set { materials[0] = value; own_copy = true; }
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }
    public class SpriteRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1;
    }

    public class Camera : Behaviour { }

    public class TextMesh : Component
    {
        public string text { get; set; } = "";
        public Color color { get; set; } = Color.white;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();

        // A stable hash of the parameter name.
        public static int StringToHash(string name)
        {
            unchecked
            {
                int h = (int)2166136261;
                foreach (char ch in name) h = (h ^ ch) * 16777619;
                return h;
            }
        }

        /// <summary>
        /// Any id is stored and read back in this stub, while Unity only sets and reads parameters
        /// that the animator's controller defines.
        /// </summary>
        public void SetBool(int id, bool value) => bools[id] = value;
        public void SetBool(string name, bool value) => SetBool(StringToHash(name), value);
        public bool GetBool(int id) => bools.TryGetValue(id, out var b) && b;
        public bool GetBool(string name) => GetBool(StringToHash(name));
    }

    public class ParticleSystem : Component
    {
        readonly Transform[] planes = new Transform[6];
        float elapsed;

        public float duration { get; set; } = 5;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (isPlaying) return;
            isPlaying = true;
            elapsed = 0;
        }

        public void Stop() => isPlaying = false;

        internal void Step(float dt)
        {
            if (isPlaying && !loop && gameObject.activeInHierarchy && (elapsed += dt) >= duration) isPlaying = false;
        }

        public CollisionModule collision => new CollisionModule(this);

        public struct CollisionModule
        {
            readonly ParticleSystem system;
            internal CollisionModule(ParticleSystem system) { this.system = system; }
            public void SetPlane(int index, Transform transform) => system.planes[index] = transform;
            public Transform GetPlane(int index) => system.planes[index];
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}
