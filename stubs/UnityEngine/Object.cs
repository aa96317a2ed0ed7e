// Stand-in for the Unity engine's Object: names, == null once destroyed, Instantiate, Destroy and
// FindObjectOfType, as the game's scripts call them. Not Unity's code.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string mName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return mName; }
            set { mName = value; }
        }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        // Destroys a GameObject with its children, at once.
        public static void Destroy(Object obj)
        {
            // Unity delays destruction to the end of the frame, calls OnDestroy and accepts
            // components. This stub destroys at once, calls nothing, and throws an invalid cast
            // for anything but a GameObject.
            GameObject go = (GameObject)obj;
            go.transform.parent = null;
            DestroyTree(go);
        }

        static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children) DestroyTree(child.gameObject);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            GameObject.all.Remove(go);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in GameObject.all)
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    if (c is T) return (T)(Object)c;
                }
            }
            return null;
        }

        // Copies a GameObject tree. References that point inside the original tree are pointed at
        // their copies; all others are kept, as Unity does.
        public static T Instantiate<T>(T original) where T : Object
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // Unity also clones from a component and returns the copied component. Here a
            // non-GameObject original throws an invalid cast.
            GameObject copy = CopyTree((GameObject)(Object)original, null, map);
            foreach (Object o in map.Values)
            {
                if (o is Component && !(o is Transform)) Remap(o, map);
            }
            GameObject.Awaken(copy);
            return (T)(Object)copy;
        }

        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            // The copy keeps the original's name, where Unity appends "(Clone)".
            GameObject go = new GameObject(src.name);
            go.SetActiveQuietly(src.activeSelf);
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localScale = src.transform.localScale;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.parent = parent;
            foreach (Component c in src.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, while Unity copies only serialized ones.
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = go;
                MonoBehaviour b = k as MonoBehaviour;
                if (b != null) b.awoken = b.started = false;
                go.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in src.transform.children) CopyTree(child.gameObject, go.transform, map);
            return go;
        }

        static void Remap(Object o, Dictionary<Object, Object> map)
        {
            for (System.Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(o);
                    Object mapped;
                    Object[] array = v as Object[];
                    if (v is Object && map.TryGetValue((Object)v, out mapped))
                    {
                        f.SetValue(o, mapped);
                    }
                    else if (array != null)
                    {
                        Object[] copy = (Object[])array.Clone();
                        for (int i = 0; i < copy.Length; i++)
                        {
                            if (copy[i] != null && map.TryGetValue(copy[i], out mapped)) copy[i] = mapped;
                        }
                        f.SetValue(o, copy);
                    }
                }
            }
        }
    }
}
