// Stand-in for XNA 3.1's content pipeline: an asset is a placeholder file RootDirectory/name.xnb,
// and loading it gives a blank asset of the asked type.
using System;
using System.IO;

namespace Microsoft.Xna.Framework.Content
{
    public class ContentManager
    {
        public string RootDirectory { get; set; } = "";

        public T Load<T>(string assetName)
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, RootDirectory, assetName + ".xnb");
            if (!File.Exists(path))
                throw new ContentLoadException("Error loading \"" + assetName + "\". File not found: " + path);
            return (T)Activator.CreateInstance(typeof(T), true);
        }

        public void Unload() { }
    }

    public class ContentLoadException : Exception
    {
        public ContentLoadException(string message) : base(message) { }
    }
}
