// Stand-in for the Unity engine: objects, their copies (Instantiate) and their end (Destroy).
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Base of everything the engine keeps. A destroyed object equals null and is false as a bool.
    /// </summary>
    public class Object
    {
        static int lastId;
        int id = ++lastId;
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public int GetInstanceID() => id;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !(o == null);

        /// <summary>
        /// Copies a GameObject, or the one a component is on, with its children, components and their
        /// fields; references inside the copied tree point at the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var copies = new Dictionary<Object, Object>();
            GameObject copy = source.Copy(null, copies);
            foreach (Object o in copies.Values)
            {
                for (System.Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(o) is Object value && copies.TryGetValue(value, out Object mapped))
                        {
                            field.SetValue(o, mapped);
                        }
                    }
                }
            }
            copy.name = source.name + "(Clone)";
            Engine.Awaken(copy);
            return (T)copies[original];
        }

        /// <summary>
        /// Takes the object away at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.doomed.Add(obj);
        }

        internal Object Clone()
        {
            Object copy = (Object)MemberwiseClone();
            copy.id = ++lastId;
            return copy;
        }
    }
}
