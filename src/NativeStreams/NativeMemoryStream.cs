/*
 * Provides a write-only stream backed by a block of unmanaged memory from AllocHGlobal, whose raw
 * pointer callers read through GetBufferPointer. Write copies managed bytes into the block at the
 * current position and moves the contents into a larger block when they would not fit. Seek can
 * only set the position from the start, and Length reports the furthest byte written. The
 * constructor marks the block as owned, so Dispose frees it; calling SetOwnsBuffer(false) first
 * leaves the memory allocated after disposal.
 */
namespace NativeStreams
{
    internal sealed class NativeMemoryStream : System.IO.Stream
    {
        /// <summary>
        /// Replaced by a new block whenever Write grows the buffer, and the old block is freed, so
        /// a pointer taken earlier from GetBufferPointer refers to the live block only until the
        /// next growth.
        /// </summary>
        private System.IntPtr ptr;
        
        private int capacity;
        
        private int position;
        
        /// <summary>
        /// The furthest offset written so far; it does not shrink when Seek moves the position
        /// back.
        /// </summary>
        private int length;
        
        private bool ownsBuffer;
        
        protected override void Dispose(bool disposing)
            {
            // Frees only an owned block, and zeroing ptr keeps a second Dispose call from freeing
            // it again.
            if (GetOwnsBuffer() && ptr != System.IntPtr.Zero)
                {
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                ptr = System.IntPtr.Zero;
                }
            
            base.Dispose(disposing);
            }
        
        public override void Flush()
            {
            }
        
        public override int Read(byte[] buffer, int offset, int count)
            {
            throw new System.NotSupportedException();
            }
        
        public override long Seek(long offset, System.IO.SeekOrigin origin)
            {
            if (origin == System.IO.SeekOrigin.Begin)
                {
                position = (int)offset;
                }
            
            else
                {
                throw new System.NotSupportedException();
                }
            
            return position;
            }
        
        public override void SetLength(long value)
            {
            throw new System.NotSupportedException();
            }
        
        public override void Write(byte[] buffer, int offset, int count)
            {
            // Growth doubles the capacity but never to less than what the write needs: with
            // capacity 4, position 3 and count 10, 13 bytes are required and doubling gives only
            // 8, so the new capacity is 13; with capacity 16, position 10 and count 10, it becomes
            // 32.
            if (position + count > capacity)
                {
                int required = position + count;
                int newCapacity = capacity * 2;
                if (newCapacity < required)
                    {
                    newCapacity = required;
                    }
                
                System.IntPtr newPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(newCapacity);
                // Only the first length bytes are carried over, since no bytes beyond that offset
                // have been written.
                MemoryCopier.Copy(newPtr, ptr, length);
                System.Runtime.InteropServices.Marshal.FreeHGlobal(ptr);
                ptr = newPtr;
                capacity = newCapacity;
                }
            
            // The destination is the position as a byte offset from the start of the block.
            System.Runtime.InteropServices.Marshal.Copy(buffer, offset, ptr + position, count);
            position += count;
            length = System.Math.Max(length, position);
            }
        
        public override System.Boolean CanRead
            {
            get
                {
                return false;
                }
            }
        
        public override System.Boolean CanSeek
            {
            get
                {
                return true;
                }
            }
        
        public override System.Boolean CanWrite
            {
            get
                {
                return true;
                }
            }
        
        public bool GetOwnsBuffer()
            {
            return ownsBuffer;
            }
        
        public void SetOwnsBuffer(bool value)
            {
            ownsBuffer = value;
            }
        
        public override System.Int64 Length
            {
            get
                {
                return length;
                }
            }
        
        public System.IntPtr GetBufferPointer()
            {
            return ptr;
            }
        
        public override System.Int64 Position
            {
            get
                {
                return position;
                }
            
            set
                {
                throw new System.NotSupportedException();
                }
            }
        
        public NativeMemoryStream(int capacity)
            {
            // Capacities below 4, including zero and negative values, are raised to 4 before
            // allocating.
            if (capacity < 4)
                {
                capacity = 4;
                }
            
            this.capacity = capacity;
            ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(capacity);
            SetOwnsBuffer(true);
            }
    }
}
