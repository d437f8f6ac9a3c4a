/*
 * Tests the unmanaged-memory stream by reading its block straight through the pointer it exposes.
 * The cases cover growth across writes, copying into the stream while it reports itself
 * unreadable, overwriting after a seek from the start, and a block that outlives disposal once
 * ownership is given up, leaving the test to free it.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using NativeStreams;
using Xunit;

public class NativeMemoryStreamTests
{
    private static byte[] ReadBlock(IntPtr pointer, int count)
    {
        var bytes = new byte[count];
        Marshal.Copy(pointer, bytes, 0, count);
        return bytes;
    }

    [Fact]
    public void WritesGrowTheBlockAndKeepTheBytes()
    {
        // Bytes 1 through 23, written in chunks of 3, 10 and 10 so the final block must hold all
        // 23 in order.
        byte[] data = Enumerable.Range(1, 23).Select(i => (byte)i).ToArray();
        using (var stream = new NativeMemoryStream(0))
        {
            stream.Write(data, 0, 3);
            // Capacity 4, position 3, count 10: more than double, to 13.
            stream.Write(data, 3, 10);
            // Capacity 13, position 13, count 10: doubled, to 26.
            stream.Write(data, 13, 10);

            Assert.Equal(data, ReadBlock(stream.GetBufferPointer(), data.Length));
            Assert.Equal(23, stream.Length);
            Assert.Equal(23, stream.Position);
        }
    }

    [Fact]
    public void CopyToReportsTheStreamUnreadableAndWritesIntoIt()
    {
        using (var stream = new NativeMemoryStream(4))
        {
            new MemoryStream(new byte[] { 4, 5, 6 }).CopyTo(stream);

            Assert.False(stream.CanRead);
            Assert.Equal(new byte[] { 4, 5, 6 }, ReadBlock(stream.GetBufferPointer(), 3));
        }
    }

    [Fact]
    public void SeekFromBeginOverwritesInPlaceAndOtherOriginsThrow()
    {
        using (var stream = new NativeMemoryStream(16))
        {
            stream.Write(new byte[] { 1, 2, 3, 4, 5, 6 }, 0, 6);
            // Seek returns the new position, and the next write overwrites the third and fourth
            // bytes while the length stays 6.
            Assert.Equal(2, stream.Seek(2, SeekOrigin.Begin));
            stream.Write(new byte[] { 9, 9 }, 0, 2);

            Assert.Equal(new byte[] { 1, 2, 9, 9, 5, 6 }, ReadBlock(stream.GetBufferPointer(), 6));
            Assert.Equal(6, stream.Length);
            Assert.Throws<NotSupportedException>(() => stream.Seek(0, SeekOrigin.Current));
            Assert.Throws<NotSupportedException>(() => stream.Seek(0, SeekOrigin.End));
        }
    }

    [Fact]
    public void DisposeLeavesAHandedOverBlockAlive()
    {
        var stream = new NativeMemoryStream(4);
        stream.Write(new byte[] { 7, 8, 9 }, 0, 3);
        // Set before Dispose, so that disposing the stream leaves the block in place.
        stream.SetOwnsBuffer(false);
        IntPtr pointer = stream.GetBufferPointer();
        stream.Dispose();
        try
        {
            Assert.Equal(new byte[] { 7, 8, 9 }, ReadBlock(pointer, 3));
        }
        finally
        {
            // Once the stream has given up ownership, freeing the block falls to whoever holds the
            // pointer, and the finally frees it even if the assert fails.
            Marshal.FreeHGlobal(pointer);
        }
    }
}
