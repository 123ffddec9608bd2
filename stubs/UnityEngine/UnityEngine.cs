// Stand-in for Unity's engine (UnityEngine.dll): only what the mod and its example use, with no rendering.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// Copies a GameObject with its MeshRenderer and materials to the scene's root.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            MeshRenderer renderer = source.GetComponent<MeshRenderer>();
            if (renderer != null)
                copy.AddComponent<MeshRenderer>().materials = renderer.materials;
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Transform.roots.Add(transform);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        /// <summary>
        /// Walks a '/' path from a root by child names; returns only an object that is active with all its parents.
        /// </summary>
        public static GameObject Find(string name)
        {
            Transform found = null;
            foreach (string part in name.Split('/'))
            {
                found = found == null ? Transform.roots.FirstOrDefault(t => t.gameObject.name == part) : found.Find(part);
                if (found == null || !found.gameObject.activeSelf)
                    return null;
            }
            return found.gameObject;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        internal static readonly List<Transform> roots = new List<Transform>();
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = Vector3.one;

        /// <summary>
        /// Moves the object under another transform, or to the scene's root; local values stay as they are.
        /// </summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                (parentTransform == null ? roots : parentTransform.children).Remove(this);
                parentTransform = value;
                (value == null ? roots : value.children).Add(this);
            }
        }

        /// <summary>
        /// Finds a child by name, whether it is active or not.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(t => t.gameObject.name == n);
    }

    public class MeshRenderer : Component
    {
        Material[] slots = new Material[0];
        public Material[] materials
        {
            get => (Material[])slots.Clone();
            set => slots = (Material[])value.Clone();
        }
        public Material material
        {
            get => slots[0];
            set => slots[0] = value;
        }
    }

    public class Material : Object
    {
    }

    public class AssetBundle : Object
    {
        string[] assetNames;

        /// <summary>
        /// Reads a bundle whose data lists its asset names, one a line.
        /// </summary>
        public static AssetBundle LoadFromMemory(byte[] binary) => new AssetBundle
        {
            assetNames = Encoding.UTF8.GetString(binary).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
        };

        /// <summary>
        /// Gives a listed "x.prefab" as a GameObject x outside the scene, whose MeshRenderer holds one Material x.
        /// </summary>
        public T LoadAsset<T>(string name) where T : Object
        {
            if (!assetNames.Contains(name))
                return null;
            GameObject prefab = new GameObject(Path.GetFileNameWithoutExtension(name));
            Transform.roots.Remove(prefab.transform);
            prefab.AddComponent<MeshRenderer>().materials = new[] { new Material { name = prefab.name } };
            return prefab as T;
        }

        public void Unload(bool unloadAllLoadedObjects) => assetNames = new string[0];
    }

    public struct Vector3
    {
        public float x, y, z;
        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() => string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Starts a new, empty scene; the name is not looked up.
        /// </summary>
        public static void LoadScene(string sceneName) => Transform.roots.Clear();
    }
}
