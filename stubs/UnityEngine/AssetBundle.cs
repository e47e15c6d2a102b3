// Stand-in for the Unity engine: AssetBundle, in a plain-text form. A bundle is its assets one after
// another, each under a line "=== <kind> <name>" (kind: text, prefab or texture); the first asset is
// the main one. A text asset is a TextAsset of the lines below its header; a prefab asset is a
// description of GameObjects (see Prefab.cs); a texture asset is a blank texture ("<width> <height>").
// A file without any header is one text asset.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        List<Object> m_Assets = new List<Object>();

        public Object mainAsset { get { return m_Assets.Count > 0 ? m_Assets[0] : null; } }

        public Object Load(string name)
        {
            return m_Assets.Find(a => a.name == name);
        }

        // Loads a bundle from a file at once; null where the file is not there.
        public static AssetBundle CreateFromFile(string path)
        {
            return File.Exists(path) ? FromText(File.ReadAllText(path)) : null;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects)
            {
                foreach (Object a in m_Assets) DestroyNow(a);
            }
            m_Assets.Clear();
        }

        internal static AssetBundle FromText(string text)
        {
            AssetBundle bundle = new AssetBundle();
            List<string> lines = new List<string>(text.Replace("\r\n", "\n").Split('\n'));
            if (lines.Count > 0 && lines[lines.Count - 1].Length == 0) lines.RemoveAt(lines.Count - 1);
            string kind = "text", name = "";
            List<string> body = null;
            foreach (string line in lines)
            {
                if (line.StartsWith("=== "))
                {
                    if (body != null) bundle.m_Assets.Add(MakeAsset(kind, name, string.Join("\n", body)));
                    string[] head = line.Substring(4).Trim().Split(new[] { ' ' }, 2);
                    kind = head[0];
                    name = head.Length > 1 ? head[1].Trim() : "";
                    body = new List<string>();
                    continue;
                }
                if (body == null) body = new List<string>();
                body.Add(line);
            }
            if (body != null) bundle.m_Assets.Add(MakeAsset(kind, name, string.Join("\n", body)));
            return bundle;
        }

        static Object MakeAsset(string kind, string name, string body)
        {
            switch (kind)
            {
                case "prefab":
                    GameObject root = Prefab.Build(body);
                    return root;
                case "texture":
                    string[] size = body.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    Texture2D tex = new Texture2D { name = name };
                    if (size.Length == 2)
                    {
                        tex.width = int.Parse(size[0], CultureInfo.InvariantCulture);
                        tex.height = int.Parse(size[1], CultureInfo.InvariantCulture);
                    }
                    return tex;
                case "text":
                    return new TextAsset { name = name, m_Text = body };
                default:
                    throw new FormatException("unknown asset kind " + kind + " for " + name);
            }
        }
    }
}
