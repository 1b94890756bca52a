// Stand-in for the Unity engine, which these machines lack (see README.md): Object and
// ScriptableObject, with what Unity's serializer does to a new object's fields.
using System;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Members of one type in a hierarchy, whatever their access: Unity finds messages and
        /// serialized fields this way.
        /// </summary>
        internal const BindingFlags DeclaredMembers = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        internal bool destroyed;

        public Object()
        {
            Host.objects.Add(this);
        }

        public virtual string name { get; set; }

        // As in Unity, an unloaded object compares equal to null and converts to false.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;

        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>
        /// Gives each null field that Unity would serialize (public or [SerializeField], not
        /// [NonSerialized]) of a [Serializable] class with a parameterless constructor a new empty value.
        /// </summary>
        internal static void FillSerializedFields(object target)
        {
            for (var type = target.GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(DeclaredMembers))
                {
                    var fieldType = field.FieldType;
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField)))
                        && !field.IsDefined(typeof(NonSerializedAttribute))
                        && fieldType.IsDefined(typeof(SerializableAttribute), false) && fieldType.IsClass && !fieldType.IsAbstract
                        && fieldType.GetConstructor(Type.EmptyTypes) != null && field.GetValue(target) == null)
                    {
                        field.SetValue(target, Activator.CreateInstance(fieldType));
                    }
                }
            }
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            var obj = new T();
            FillSerializedFields(obj);
            return obj;
        }
    }
}
