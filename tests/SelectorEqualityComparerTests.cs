/*
 * Tests a comparer that judges items by a key taken from each one, optionally comparing keys with
 * a given key comparer, and checks how it treats nulls.
 */
using System;
using System.Linq;
using Comparers;
using Xunit;

public class SelectorEqualityComparerTests
{
    [Fact]
    public void ItemsAreEqualWhenTheirKeysAre()
    {
        var byLength = new SelectorEqualityComparer<string, int>(s => s.Length);
        string[] words = { "a", "bb", "c", "dd", "eee", "f" };
        // The lengths are 1, 2, 1, 2, 3 and 1, so Distinct keeps the first word of each length.
        Assert.Equal(new[] { "a", "bb", "eee" }, words.Distinct(byLength));

        var ignoringCase = new SelectorEqualityComparer<string, string>(s => s, StringComparer.OrdinalIgnoreCase);
        Assert.True(ignoringCase.Equals("Key", "kEY"));
    }

    [Fact]
    public void NullsAreSettledWithoutTheSelectorAndRejectedWhereHashed()
    {
        // The selector throws, so the Equals checks that pass show that nulls are settled without
        // calling it.
        var comparer = new SelectorEqualityComparer<string, int>(s => throw new InvalidOperationException());
        Assert.True(comparer.Equals(null, null));
        Assert.False(comparer.Equals(null, "a"));
        Assert.False(comparer.Equals("a", null));
        Assert.Throws<ArgumentNullException>(() => comparer.GetHashCode(null));
        Assert.Throws<ArgumentNullException>(() => new SelectorEqualityComparer<string, int>(null));
    }
}
