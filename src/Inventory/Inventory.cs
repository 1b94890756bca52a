/*
 * Keeps item counts keyed by a caller-chosen type in a serializable dictionary. Rewards add to the
 * counts and create entries as needed. A cost is subtracted only when the stored count covers it,
 * and nothing changes otherwise.
 */
using UnityEngine;

namespace TORVEVIK.UnityToolkit.Inventory
{
    [System.Serializable]
    public class Inventory<TUType> : SerializableDictionary<TUType, long>
    {
        public long GetCount(TUType type)
        {
            // On a miss, TryGetValue leaves the default of 0, so an absent key reads as a count of
            // 0.
            long count = 0;
            TryGetValue(type, out count);
            return count;
        }

        public void AddReward(TransactionUnit<TUType> tu)
        {
            AddReward(tu.type, tu.count);
        }

        public void AddReward(TUType tuType, long count)
        {
            if (!ContainsKey(tuType))
            {
                Add(tuType, count);
            }
            else
            {
                this[tuType] += count;
            }
        }

        public void AddRewards<T>(TransactionUnitList<T> rewards) where T : TransactionUnit<TUType>
        {
            foreach (var reward in rewards.content)
            {
                AddReward(reward);
            }
        }

        public void SetCount(TUType type, long count)
        {
            this[type] = count;
        }

        public bool HasCost(TransactionUnit<TUType> tu)
        {
            // A zero cost always succeeds, even for a type that was never stored.
            if (tu.count == 0)
                return true;

            if (!ContainsKey(tu.type))
            {
                return false;
            }

            // For example, with 5 stored, a cost of 3 gives true and a cost of 6 gives false.
            return this[tu.type] >= tu.count;
        }

        public bool PayCost(TransactionUnit<TUType> tu)
        {
            if (tu.count == 0)
                return true;

            // Nothing is deducted unless the whole amount is available; for example, paying 3 from
            // 5 leaves 2.
            if (!HasCost(tu))
            {
                return false;
            }

            this[tu.type] -= tu.count;

            return true;
        }

    }

}
