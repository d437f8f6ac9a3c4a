namespace NativeStreams
{
    /// <summary>
    /// Copies bytes from one unmanaged block to another.
    /// </summary>
    internal static class MemoryCopier
    {
        public static void Copy(System.IntPtr destination, System.IntPtr source, int count)
            {
            byte[] bytes = new byte[count];
            System.Runtime.InteropServices.Marshal.Copy(source, bytes, 0, count);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, destination, count);
            }
    }
}
