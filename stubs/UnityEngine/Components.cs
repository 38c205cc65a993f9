// Stand-in for Unity's built-in components (audio, animation, particles, renderers, camera, canvas): they keep their settings only.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Both PlayOneShot overloads do nothing here, while Unity plays the given clip once on this
    /// source.
    /// </summary>
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }
    }

    public sealed class Animator : Behaviour { }

    public sealed class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public bool enableEmission { get; set; } = true;
        public void Play() { isPlaying = true; }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public sealed class ParticleSystemRenderer : Renderer { }
    public sealed class MeshRenderer : Renderer { }

    public sealed class Camera : Behaviour
    {
        /// <summary>
        /// This returns the first enabled camera on an active object and ignores tags, while
        /// Unity's main camera is the first enabled one tagged MainCamera.
        /// </summary>
        public static Camera main
        {
            get
            {
                foreach (var go in EngineHost.objects)
                    if (!go.destroyed && go.activeInHierarchy)
                        foreach (var c in go.components)
                            if (c is Camera cam && cam.enabled) return cam;
                return null;
            }
        }
        /// <summary>
        /// This returns its input unchanged, while Unity projects the screen point through the
        /// camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) { m_Type0 = requiredComponent; m_Type1 = requiredComponent2; }
    }
}
