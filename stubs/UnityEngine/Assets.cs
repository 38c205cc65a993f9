// Stand-in for Unity's asset types (Sprite, Texture2D, AudioClip, TextAsset) and Resources: plain data holders, no art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        Color[] pixels;
        byte[] encoded;

        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height) { }

        public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
        {
            var r = new Color[blockWidth * blockHeight];
            for (int j = 0; j < blockHeight; j++)
                for (int i = 0; i < blockWidth; i++)
                {
                    int sx = x + i, sy = y + j;
                    if (sx < width && sy < height) r[j * blockWidth + i] = pixels[sy * width + sx];
                }
            return r;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors.Length != width * height) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data available");
            pixels = (Color[])colors.Clone();
            encoded = null;
        }
        public void Apply() { }
        public byte[] EncodeToPNG() { return encoded ?? new byte[0]; }
        public byte[] EncodeToJPG() { return encoded ?? new byte[0]; }
        public bool LoadImage(byte[] data)
        {
            if (data == null || data.Length == 0) return false;
            encoded = (byte[])data.Clone();
            if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            else { width = 8; height = 8; }
            pixels = new Color[width * height];
            return true;
        }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect { get { return rect; } }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
        }
        internal static Sprite Blank(string name)
        {
            var t = new Texture2D(4, 4) { name = name };
            return new Sprite { texture = t, rect = new Rect(0, 0, 4, 4), name = name };
        }
    }

    public sealed class AudioClip : Object { }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public byte[] bytes { get { return System.Text.Encoding.UTF8.GetBytes(text); } }
    }

    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> cache = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (cache.TryGetValue((path, systemTypeInstance), out var hit) && hit) return hit;
            Object o = null;
            if (EngineHost.ResourceLoader != null)
            {
                bool was = EngineHost.loadingAsset;
                EngineHost.loadingAsset = true;
                try { o = EngineHost.ResourceLoader(path, systemTypeInstance); }
                finally { EngineHost.loadingAsset = was; }
                if (o is GameObject go) MakeAsset(go);
                if (o is Component c) MakeAsset(c.gameObject);
            }
            if (o is GameObject g && typeof(Component).IsAssignableFrom(systemTypeInstance)) o = g.GetComponent(systemTypeInstance);
            if (o == null) o = Placeholder(path, systemTypeInstance);
            if (o != null && !systemTypeInstance.IsInstanceOfType(o)) o = null;
            cache[(path, systemTypeInstance)] = o;
            return o;
        }

        static void MakeAsset(GameObject go)
        {
            if (go.isAsset) return;
            EngineHost.objects.Remove(go);
            foreach (var c in go.components) if (c is MonoBehaviour mb) EngineHost.behaviours.Remove(mb);
            go.isAsset = true;
            foreach (var ch in go.transform.children) MakeAsset(ch.gameObject);
        }

        static Object Placeholder(string path, Type type)
        {
            if (type == typeof(Sprite)) return Sprite.Blank(path);
            if (type == typeof(AudioClip)) return new AudioClip { name = path };
            if (type == typeof(Texture2D) || type == typeof(Texture)) return new Texture2D(4, 4) { name = path };
            if (type == typeof(TextAsset))
            {
                foreach (var ext in new[] { "", ".txt", ".json", ".csv", ".bytes" })
                {
                    var f = Path.Combine(EngineHost.DataPath ?? ".", path + ext);
                    if (File.Exists(f)) return new TextAsset { name = path, text = File.ReadAllText(f) };
                }
                return null;
            }
            if (type.IsAbstract || typeof(Component).IsAssignableFrom(type) || type == typeof(GameObject) || type == typeof(Object)
                || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = path;
            return o;
        }
    }
}
