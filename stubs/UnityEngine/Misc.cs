// Stand-in for Unity's TMPro text, UnityEngine.Audio mixer and namespaces that src/ names in `using` lines only.
using System.Collections.Generic;

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.MaskableGraphic
    {
        string value = "";
        public virtual string text { get { return value; } set { this.value = value ?? ""; } }
    }

    public class TextMeshProUGUI : TMP_Text { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();
        /// <summary>
        /// Any name is stored and true is returned, unlike Unity, which returns false for a
        /// parameter the mixer does not expose.
        /// </summary>
        public bool SetFloat(string name, float value) { values[name] = value; return true; }
        public bool GetFloat(string name, out float value) { return values.TryGetValue(name, out value); }
    }
}

namespace UnityEngine.U2D { static class Anchor { } }
namespace UnityEngine.Rendering { static class Anchor { } }
namespace UnityEngine.SocialPlatforms.GameCenter { static class Anchor { } }
namespace Unity.Collections.LowLevel.Unsafe { static class Anchor { } }
