// Stand-in for the Unity engine (UnityEngine), which is not rebuilt: only what the mods call.
// A placeholder asset bundle is a text file holding the names of its assets, one a line.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static implicit operator bool(Object obj) => obj != null;
    }

    public class GameObject : Object { }

    public class AssetBundle : Object
    {
        private string[] assetNames;

        public static AssetBundle LoadFromStream(Stream stream) => new AssetBundle
        {
            assetNames = new StreamReader(stream).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
        };

        // Named as Unity names a loaded asset: the file name without folder or extension.
        public T LoadAsset<T>(string name) where T : Object, new() =>
            assetNames.Contains(name) ? new T { name = Path.GetFileNameWithoutExtension(name) } : null;

        public void Unload(bool unloadAllLoadedObjects) => assetNames = new string[0];
    }
}
