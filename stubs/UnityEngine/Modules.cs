// Stand-in for Unity's engine modules: rendering, animation, particles, audio, physics, layers, logging and the application.
// What a device would show or play is printed to the console.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine(message); }
        public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        IPhonePlayer = 8,
        Android = 11
    }

    public static class Application
    {
        public static event Action quitting;

        /// <summary>
        /// Always Android in this stub, unlike Unity, which reports the platform that is actually
        /// running.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        /// <summary>
        /// Prints and raises quitting but keeps the process running, unlike a Unity player, which
        /// exits.
        /// </summary>
        public static void Quit()
        {
            Console.WriteLine("application: quit");
            quitting?.Invoke();
        }

        /// <summary>
        /// Only prints the address, where Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("browser: " + url);
        }
    }

    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public enum TextureFormat
    {
        ARGB32 = 5
    }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;

        public RenderTexture(int width, int height, int depth)
        {
            this.width = width;
            this.height = height;
        }
    }

    // No pixels: reading copies the active render texture's size only.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
            Console.WriteLine("texture: read " + source.width + "x" + source.height + " from " + (RenderTexture.active == null ? "screen" : "render texture"));
        }

        public void Apply()
        {
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();
        public Color color = new Color(1f, 1f, 1f);

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name;
            color = source.color;
            textureScales = new Dictionary<string, Vector2>(source.textureScales);
        }

        public void SetTextureScale(string propertyName, Vector2 scale) { textureScales[propertyName] = scale; }
        public Vector2 GetTextureScale(string propertyName) { return textureScales.GetValueOrDefault(propertyName, new Vector2(1f, 1f)); }
    }

    public class Camera : Behaviour
    {
        // Renders no pixels; sends OnPostRender to the camera's object as Unity does.
        public void Render()
        {
            Console.WriteLine("camera: render " + name);
            foreach (Component c in GetComponents<Component>())
            {
                Engine.Send(c, "OnPostRender");
            }
        }
    }

    public class Renderer : Component
    {
        private Material ownMaterial;
        public Material sharedMaterial;

        public Material material
        {
            get
            {
                if (ownMaterial == null || ownMaterial != sharedMaterial)
                {
                    ownMaterial = sharedMaterial = new Material(sharedMaterial ?? new Material());
                }
                return ownMaterial;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        public float startWidth;
        public float endWidth;
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public readonly List<string> triggers = new List<string>();
        public string state;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return parameters.TryGetValue(name, out object v) ? (int)v : 0; }
        /// <summary>
        /// Triggers are only recorded and Play only stores the state name; unlike Unity, nothing
        /// animates.
        /// </summary>
        public void SetTrigger(string name) { triggers.Add(name); }
        public void Play(string stateName) { state = stateName; }
    }

    public class ParticleSystem : Component
    {
        public void Play()
        {
            Console.WriteLine("effect: " + name);
        }
    }

    public class AudioClip : Object
    {
    }

    public static class AudioListener
    {
        private static float listenerVolume = 1f;

        public static float volume
        {
            get { return listenerVolume; }
            set
            {
                listenerVolume = value;
                Console.WriteLine("speaker: volume " + value);
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("speaker: " + (clip == null ? "nothing" : clip.name) + (loop ? " (loop)" : ""));
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            isPlaying = true;
            Console.WriteLine("speaker: " + clip.name + " at " + volumeScale);
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("speaker: stop " + name);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Console.WriteLine("speaker: " + clip.name + " at " + volume + " from " + position);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public enum QueryTriggerInteraction
    {
        UseGlobal,
        Ignore,
        Collide
    }

    public static class Physics
    {
        // Axis-aligned boxes: rotation is ignored.
        public static Collider[] OverlapBox(Vector3 center, Vector3 halfExtents, Quaternion orientation, int layerMask, QueryTriggerInteraction queryTriggerInteraction)
        {
            // Only BoxColliders are tested and queryTriggerInteraction is ignored, unlike Unity,
            // which checks every collider type and honours that argument.
            return Engine.objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0)
                .SelectMany(o => o.components.OfType<BoxCollider>())
                .Where(b => b.enabled && Overlaps(center, halfExtents, b.transform.TransformPoint(b.center), Vector3.Scale(b.transform.lossyScale, b.size) / 2f))
                .ToArray();
        }

        private static bool Overlaps(Vector3 c1, Vector3 h1, Vector3 c2, Vector3 h2)
        {
            return Math.Abs(c1.x - c2.x) <= Math.Abs(h1.x) + Math.Abs(h2.x)
                && Math.Abs(c1.y - c2.y) <= Math.Abs(h1.y) + Math.Abs(h2.y)
                && Math.Abs(c1.z - c2.z) <= Math.Abs(h1.z) + Math.Abs(h2.z);
        }
    }

    public static class LayerMask
    {
        private static readonly Dictionary<string, int> layers = new Dictionary<string, int>
        {
            { "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
        };

        public static int NameToLayer(string layerName)
        {
            if (!layers.TryGetValue(layerName, out int layer))
            {
                // An undefined name gets a new layer, 8 first and then one above the highest,
                // unlike Unity, which returns -1.
                layer = layers[layerName] = Math.Max(7, layers.Values.Max()) + 1;
            }
            return layer;
        }
    }
}
