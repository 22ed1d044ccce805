// Stand-in for Unity's renderers, Gradient, AnimationCurve, ParticleSystem, Animator, GUI and Gizmos: state only, nothing is drawn or animated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material mat;
        int matOwner;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public string sortingLayerName { get; set; } = "Default";

        // As in Unity, reading material gives this renderer its own copy (also after the renderer was cloned).
        public Material material
        {
            get
            {
                if (mat == null || matOwner != GetInstanceID())
                {
                    mat = mat == null ? new Material(Shader.Find("Sprites/Default")) { name = "Default-Material" } : new Material(mat);
                    mat.name += " (Instance)";
                    matOwner = GetInstanceID();
                }
                return mat;
            }
            set
            {
                mat = value;
                matOwner = 0;
            }
        }

        // World box: the transform's position and scale times the renderer's local size (rotation ignored).
        public Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                s = new Vector3(System.Math.Abs(s.x), System.Math.Abs(s.y), System.Math.Abs(s.z));
                return new Bounds(transform.TransformPoint(LocalCenter), Vector3.Scale(LocalSize, s));
            }
        }

        internal virtual Vector3 LocalSize => Vector3.one;
        internal virtual Vector3 LocalCenter => Vector3.zero;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SpriteRenderer : Renderer
    {
        Vector2? sizeSet;

        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;

        // The sprite's size in world units unless set (as for a sliced or tiled sprite).
        public Vector2 size
        {
            get => sizeSet ?? (sprite == null ? Vector2.zero : sprite.rect.size / sprite.pixelsPerUnit);
            set => sizeSet = value;
        }

        internal override Vector3 LocalSize => size;

        internal override Vector3 LocalCenter
        {
            get
            {
                if (sprite == null || sprite.rect.width == 0f || sprite.rect.height == 0f)
                {
                    return Vector3.zero;
                }
                Vector2 s = size;
                return new Vector3((0.5f - sprite.pivot.x / sprite.rect.width) * s.x, (0.5f - sprite.pivot.y / sprite.rect.height) * s.y, 0f);
            }
        }
    }

    public class LineRenderer : Renderer
    {
        readonly List<Vector3> positions = new List<Vector3>();

        public int positionCount
        {
            get => positions.Count;
            set
            {
                while (positions.Count < value)
                {
                    positions.Add(Vector3.zero);
                }
                positions.RemoveRange(value, positions.Count - value);
            }
        }

        public void SetVertexCount(int count) => positionCount = count;

        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= positions.Count)
            {
                Debug.LogError("LineRenderer.SetPosition index out of bounds!");
                return;
            }
            positions[index] = position;
        }

        public Vector3 GetPosition(int index) => positions[index];
    }

    /// <summary>
    /// Gradient has no body here: there are no color keys and no Evaluate, unlike Unity's Gradient.
    /// </summary>
    public class Gradient
    {
    }

    public struct Keyframe
    {
        public float time;
        public float value;

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
        }
    }

    // Evaluated linearly between keys (no tangents).
    public class AnimationCurve
    {
        public Keyframe[] keys;

        public AnimationCurve(params Keyframe[] keys)
        {
            this.keys = keys ?? new Keyframe[0];
        }

        public float Evaluate(float t)
        {
            if (keys.Length == 0)
            {
                return 0f;
            }
            if (t <= keys[0].time)
            {
                return keys[0].value;
            }
            for (int i = 1; i < keys.Length; i++)
            {
                if (t <= keys[i].time)
                {
                    Keyframe a = keys[i - 1], b = keys[i];
                    return b.time > a.time ? a.value + (b.value - a.value) * (t - a.time) / (b.time - a.time) : b.value;
                }
            }
            return keys[keys.Length - 1].value;
        }
    }

    public class ParticleSystem : Component
    {
        // Plays on awake, as Unity's default.
        public bool isPlaying { get; private set; } = true;

        public void Play() => isPlaying = true;

        public void Stop() => isPlaying = false;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    // No clips exist: Play records the state, parameters are kept, triggers stay set until reset.
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();

        public string CurrentState { get; private set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;

        /// <summary>Host side: what a trigger's clip does to the animated objects (clips are not rebuilt; a builder gives the ones a job needs).</summary>
        public readonly Dictionary<string, System.Action<Animator>> Clips = new Dictionary<string, System.Action<Animator>>();

        public void Play(string stateName) => CurrentState = stateName;

        public void SetTrigger(string name)
        {
            Parameters[name] = true;
            if (Clips.TryGetValue(name, out System.Action<Animator> clip))
            {
                // The clip runs at once, inside this call, not during a later Animator update as a
                // Unity trigger would.
                clip(this);
            }
        }

        public void ResetTrigger(string name) => Parameters[name] = false;
        public void SetBool(string name, bool value) => Parameters[name] = value;
        public bool GetBool(string name) => Parameters.TryGetValue(name, out object v) && v is bool b && b;
    }

    public static class GUI
    {
        /// <summary>
        /// The button is never drawn and never reports a click, so this always returns false, while
        /// Unity returns true in the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) => false;
    }

    public static class Gizmos
    {
        public static Color color { get; set; } = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to)
        {
        }
    }
}
