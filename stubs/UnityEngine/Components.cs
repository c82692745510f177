// Stand-in for the Unity engine's built-in components. Sprites and clips are blank placeholders
// that carry a name (and a clip a length); nothing is drawn or heard.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        public static Camera main
        {
            get
            {
                // Any camera on an active object tagged MainCamera is returned here, even a
                // disabled one, whereas Unity's Camera.main only considers enabled cameras.
                GameObject go = Engine.Scene().FirstOrDefault(g => g.tag == "MainCamera" && g.camera != null);
                return go == null ? null : go.camera;
            }
        }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        private Material sharedMaterial = new Material();

        /// <summary>
        /// Reading material returns the shared instance, so a colour change reaches every renderer
        /// that holds it; Unity's getter first gives this renderer its own copy.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] materials { get { return new[] { sharedMaterial }; } }

        internal override void Copied() { sharedMaterial = new Material { color = sharedMaterial.color }; }
    }

    public class Sprite : Object
    {
        public Sprite(string name) { this.name = name; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object
    {
        public float length;
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
    }

    // Play makes isPlaying true for the clip's length (always, when looping).
    public class AudioSource : Behaviour
    {
        private float startedAt;
        private bool playing;

        public float volume = 1;
        public float pitch = 1;
        public int priority = 128;
        public bool loop;
        public bool playOnAwake = true;
        public AudioClip clip;

        public bool isPlaying
        {
            get { return playing && clip != null && (loop || Time.realtimeSinceStartup < startedAt + clip.length); }
        }

        public void Play()
        {
            playing = true;
            startedAt = Time.realtimeSinceStartup;
        }
    }

    // Keeps its parameters; plays no animation.
    public class Animator : Behaviour
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetTrigger(string name) { parameters[name] = true; }

        internal override void Copied() { parameters = new Dictionary<string, object>(parameters); }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1;
        public float angularVelocity;
        public float inertia;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    // Joins nothing: no script here reads it.
    public class DistanceJoint2D : Behaviour { }
}
