// Stand-in for the MSCLoader mod loader: its Mod, Setup and LoadAssets, as far as the mod calls them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
namespace MSCLoader
{
    public enum Setup
    {
        OnLoad,
        ModSettings,
        Update
    }

    public abstract class Mod
    {
        readonly Dictionary<Setup, Action> functions = new Dictionary<Setup, Action>();
        public abstract string ID { get; }
        public abstract string Name { get; }
        public abstract string Author { get; }
        public abstract string Version { get; }
        public abstract string Description { get; }
        public abstract void ModSetup();

        protected void SetupFunction(Setup kind, Action function) => functions[kind] = function;

        /// <summary>
        /// The loader's call: runs the function that the mod registered for this kind, if any.
        /// </summary>
        public void Run(Setup kind)
        {
            if (functions.TryGetValue(kind, out Action function))
                function();
        }
    }

    public static class LoadAssets
    {
        /// <summary>
        /// Loads the asset bundle embedded in the calling mod's assembly under this resource name.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static AssetBundle LoadBundle(string bundleName)
        {
            Stream stream = Assembly.GetCallingAssembly().GetManifestResourceStream(bundleName);
            if (stream == null)
                throw new FileNotFoundException("No embedded asset bundle named " + bundleName);
            using (stream)
                return AssetBundle.LoadFromMemory(new BinaryReader(stream).ReadBytes((int)stream.Length));
        }
    }
}
