/*
 * Checks that an Inventory keyed by a resource kind and a string id sums rewards per key and lets
 * costs be paid only from what it holds. xUnit builds a new InventoryTests for each test, so each
 * test starts from an empty inventory.
 */
using TORVEVIK.UnityToolkit.Inventory;
using Xunit;
using Key = TORVEVIK.UnityToolkit.Inventory.TUTypeStrId<TORVEVIK.UnityToolkit.Tests.Resource>;
using Unit = TORVEVIK.UnityToolkit.Inventory.TransactionUnit<TORVEVIK.UnityToolkit.Inventory.TUTypeStrId<TORVEVIK.UnityToolkit.Tests.Resource>>;

namespace TORVEVIK.UnityToolkit.Tests
{
    public enum Resource
    {
        Coin,
        Gem
    }

    public class InventoryTests
    {
        readonly Inventory<Key> inventory = new Inventory<Key>();
        readonly Key gold = new Key(Resource.Coin, "gold");

        [Fact]
        public void RewardsAddUpUnderKeysComparedByValue()
        {
            Assert.Equal(0, inventory.GetCount(gold));

            inventory.AddReward(new Unit(gold, 5));
            // A second key built from the same kind and id adds to gold's count, so keys match by
            // value, not by instance.
            inventory.AddReward(new Key(Resource.Coin, "gold"), 3);
            var rewards = new TransactionUnitList<Unit>();
            // Same id but a different kind, so this 2 gets its own count and gold ends at 5 + 3 +
            // 2 = 10.
            rewards.content.Add(new Unit(new Key(Resource.Gem, "gold"), 2));
            rewards.content.Add(new Unit(gold, 2));
            inventory.AddRewards(rewards);

            Assert.Equal(10, inventory.GetCount(gold));
            Assert.Equal(2, inventory.GetCount(new Key(Resource.Gem, "gold")));
            Assert.Equal(0, inventory.GetCount(new Key(Resource.Coin, "silver")));
            inventory.SetCount(gold, 4);
            Assert.Equal(4, inventory.GetCount(gold));
        }

        [Fact]
        public void CostsArePaidOnlyFromStock()
        {
            var silver = new Key(Resource.Coin, "silver");
            inventory.SetCount(gold, 5);

            // A zero cost counts as held and paid even for a key that was never stocked.
            Assert.True(inventory.HasCost(new Unit(silver, 0)));
            Assert.True(inventory.PayCost(new Unit(silver, 0)));
            Assert.False(inventory.HasCost(new Unit(silver, 1)));
            // 6 is more than the 5 held, so the payment fails and leaves the count at 5.
            Assert.False(inventory.PayCost(new Unit(gold, 6)));
            Assert.Equal(5, inventory.GetCount(gold));
            Assert.True(inventory.PayCost(new Unit(gold, 5)));
            Assert.Equal(0, inventory.GetCount(gold));
        }
    }
}
