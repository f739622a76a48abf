// Stand-in for the Unity engine's built-in components and assets, as plain data with the little
// behaviour the game's scripts rely on: animation clips playing, sounds kept, controllers moving.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
    public enum WrapMode { Default = 0, ClampForever = 8 }

    public class AnimationClip : Object { public WrapMode wrapMode; }
    public class AudioClip : Object { }
    public class Material : Object { }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class AnimationState
    {
        public string name;
        public float normalizedTime, speed = 1;
        public int layer;
    }

    /// <summary>Clips play by name: Play and CrossFade make a clip the playing one; nothing ends it.</summary>
    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        HashSet<string> playing = new HashSet<string>();

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState { name = name };
                return s;
            }
        }

        public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
        {
            int layer = this[animation].layer;
            if (mode == PlayMode.StopAll) playing.Clear();
            else playing.RemoveWhere(n => this[n].layer == layer);
            playing.Add(animation);
            return true;
        }

        /// <summary>
        /// CrossFade ignores fadeLength and switches at once, unlike Unity, which blends the clips
        /// over fadeLength seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer) => Play(animation, mode);
        public bool IsPlaying(string name) => playing.Contains(name);

        internal override Component Copy()
        {
            var a = (Animation)base.Copy();
            a.states = new Dictionary<string, AnimationState>();
            a.playing = new HashSet<string>(playing);
            return a;
        }
    }

    public class AudioSource : Behaviour
    {
        public List<AudioClip> played = new List<AudioClip>();
        /// <summary>
        /// PlayOneShot only records the clip and ignores volumeScale; Unity plays the sound at that
        /// volume.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale = 1) => played.Add(clip);

        internal override Component Copy()
        {
            var a = (AudioSource)base.Copy();
            a.played = new List<AudioClip>();
            return a;
        }
    }

    public static class AudioListener { public static float volume = 1; }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class SpriteRenderer : Renderer { public Color color = Color.white; }

    public class Camera : Behaviour { }
    public class Canvas : Behaviour { public Camera worldCamera; }
    public class GUITexture : Behaviour { public Rect pixelInset; }
    public class Collider : Component { }
    public class CapsuleCollider : Collider { public Vector3 center; }

    /// <summary>Move shifts the transform as given, but not down while grounded, as the ground holds it; isGrounded is set by the host.</summary>
    public class CharacterController : Collider
    {
        public bool isGrounded = true;
        public void Move(Vector3 motion) => transform.position += isGrounded && motion.y < 0 ? new Vector3(motion.x, 0, motion.z) : motion;
    }

    /// <summary>AddForce is a force over one fixed step; Host moves the body by its velocity each frame.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool freezeRotation;
        /// <summary>
        /// There is no mass here, so a force changes velocity as Unity's does only for a body of
        /// its default mass of 1.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
    }

    /// <summary>
    /// Empty structs; Unity's Ray and RaycastHit carry an origin, a direction, a hit point and a
    /// collider.
    /// </summary>
    public struct Ray { }
    public struct RaycastHit { }

    public class GUIStyleState { public Color textColor; }

    public class GUIStyle
    {
        public int fontSize;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUISkin : Object { public GUIStyle[] customStyles = new GUIStyle[0]; }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : Behaviour { public Color color = Color.white; }
}
