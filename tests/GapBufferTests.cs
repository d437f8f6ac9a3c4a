using ScintillaNET;
using Xunit;

public class GapBufferTests
{
    private static void AssertItems(GapBuffer<int> buffer, params int[] expected)
    {
        Assert.Equal(expected.Length, buffer.Count);
        for (int i = 0; i < expected.Length; i++)
        {
            Assert.Equal(expected[i], buffer[i]);
        }
        Assert.Equal(expected, buffer);
    }

    [Fact]
    public void EditsAtFrontMiddleAndEndKeepTheSequence()
    {
        var buffer = new GapBuffer<int>();
        buffer.Add(1);
        buffer.AddRange(new[] { 2, 3, 4 });
        buffer.Insert(0, 0);
        buffer.InsertRange(5, new[] { 5, 6 });
        buffer.Insert(3, 9);
        AssertItems(buffer, 0, 1, 2, 9, 3, 4, 5, 6);

        buffer.RemoveAt(0);
        buffer.RemoveAt(6);
        buffer.RemoveRange(2, 2);
        buffer.InsertRange(2, new[] { 7, 8 });
        buffer[0] = 10;
        buffer[3] = 11;
        buffer[5] = 12;
        AssertItems(buffer, 10, 2, 7, 11, 4, 12);
    }

    [Fact]
    public void GapMovesLeftAndRightOverItems()
    {
        var buffer = new GapBuffer<int>(8);
        buffer.AddRange(new[] { 0, 1, 2, 3, 4 });
        // Left, fewer items than the gap holds: gapStart 5, gapEnd 8, index 3.
        buffer.Insert(3, 10);
        AssertItems(buffer, 0, 1, 2, 10, 3, 4);
        // Left, more items than the gap holds.
        buffer.Insert(0, 20);
        AssertItems(buffer, 20, 0, 1, 2, 10, 3, 4);
        // Right, to an index past the old gap end.
        buffer.RemoveAt(5);
        AssertItems(buffer, 20, 0, 1, 2, 10, 4);
        // Right, to an index inside the old gap.
        buffer.Insert(6, 30);
        AssertItems(buffer, 20, 0, 1, 2, 10, 4, 30);
    }

    [Fact]
    public void GrowsFromZeroCapacityAndPastDoubleTheSize()
    {
        var buffer = new GapBuffer<int>(0);
        buffer.Add(1);
        buffer.Add(2);
        // The buffer is full, so the empty gap moves to the front and grows there.
        buffer.Insert(0, 9);
        AssertItems(buffer, 9, 1, 2);
        buffer.InsertRange(1, new[] { 3, 4, 5, 6, 7, 8 });
        AssertItems(buffer, 9, 3, 4, 5, 6, 7, 8, 1, 2);
    }
}
