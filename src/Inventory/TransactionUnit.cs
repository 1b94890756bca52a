/*
 * Defines the value types the inventory works with. A unit pairs a type with a count, a list wraps
 * units in a serializable field, and a composite key combines an enum value with a string id. The
 * key overrides hashing and equality, so two keys built separately with the same enum and id match
 * each other as dictionary keys.
 */
using System.Collections.Generic;
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Inventory
{

    [System.Serializable]
    public class TransactionUnit<TUType>
    {
        public TUType type;
        public long count;

        public TransactionUnit(TUType type, long count)
        {
            this.type = type;
            this.count = count;
        }
    }

    [System.Serializable]
    public class TransactionUnitList<TUType>
    {
        /// <summary>
        /// Inventory.AddRewards enumerates this field.
        /// </summary>
        [SerializeField]
        public List<TUType> content = new List<TUType>();
    }

    public class TUTypeStrId<EnumType>
    {
        [SerializeField]
        public EnumType type;
        [SerializeField]
        public string id;

        public TUTypeStrId(EnumType type, string id)
        {
            this.type = type;
            this.id = id;
        }

        /// <summary>
        /// The hash is taken over both members through a value tuple, which is consistent with
        /// Equals comparing both.
        /// </summary>
        public override int GetHashCode() => (type, id).GetHashCode();

        public override bool Equals(object obj) => Equals(obj as TUTypeStrId<EnumType>);

        public bool Equals(TUTypeStrId<EnumType> obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            // String == is ordinal and case-sensitive; two null ids count as equal.
            return EqualityComparer<EnumType>.Default.Equals(type, obj.type) && obj.id == this.id;
        }

        /// <summary>
        /// The reference check comes first, so two nulls are equal and identical instances
        /// short-circuit; after that, a single null side means the keys are unequal.
        /// </summary>
        public static bool operator ==(TUTypeStrId<EnumType> t1, TUTypeStrId<EnumType> t2)
        {
            if (ReferenceEquals(t1, t2))
            {
                return true;
            }
            if (ReferenceEquals(t1, null))
            {
                return false;
            }
            if (ReferenceEquals(t2, null))
            {
                return false;
            }

            return t1.Equals(t2);
        }

        public static bool operator !=(TUTypeStrId<EnumType> t1, TUTypeStrId<EnumType> t2)
            => !(t1 == t2);
    }

}
