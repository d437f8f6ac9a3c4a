/*
 * Runs each helper type once and prints what it gives: it edits a gap buffer of characters, drops
 * words whose length repeats, writes bytes into an unmanaged-memory stream and reads them back
 * through its pointer, and squares a number through a wrapped function.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Comparers;
using FuncWrappers;
using NativeStreams;
using ScintillaNET;

internal static class Example
{
    private static void Main()
    {
        var text = new GapBuffer<char>();
        text.AddRange("gap buffer".ToCharArray());
        // Index 3 holds the space, so removing it and then inserting a dash there prints
        // gap-buffer.
        text.RemoveAt(3);
        text.Insert(3, '-');
        Console.WriteLine("GapBuffer: " + new string(text.ToArray()));

        string[] words = { "one", "two", "three", "four", "five", "six" };
        var byLength = new SelectorEqualityComparer<string, int>(w => w.Length);
        Console.WriteLine("SelectorEqualityComparer: " + string.Join(", ", words.Distinct(byLength)));

        using (var stream = new NativeMemoryStream(0))
        {
            byte[] bytes = { 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            stream.Write(bytes, 0, bytes.Length);
            var copy = new byte[stream.Length];
            Marshal.Copy(stream.GetBufferPointer(), copy, 0, copy.Length);
            Console.WriteLine("NativeMemoryStream: " + string.Join(" ", copy));
        }

        var square = FuncWrapperFactory<int>.Create(n => n * n);
        Console.WriteLine("FuncWrapperFactory: " + square.Invoke(12));
    }
}
