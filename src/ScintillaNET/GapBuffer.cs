/*
 * Keeps a sequence of T in one array with an unused gap, so that repeated edits near the same
 * position stay cheap. Each insert or removal first calls MoveGap to put the gap at the target
 * index. Inserts then fill the gap from its start, and removals widen it past its end. The indexer
 * and enumerator map logical positions around the gap.
 */
namespace ScintillaNET {
    [System.Diagnostics.DebuggerDisplay("Count = {Count}")]
    internal sealed class GapBuffer<T>
        : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable {
        private T[] buffer;
        private int gapStart;
        private int gapEnd;
        public void Add(T item) { Insert(Count, item); }
        public void AddRange(System.Collections.Generic.ICollection<T> collection) { InsertRange(Count, collection); }

        private void EnsureGapCapacity(int length)
        {
            // Regrows only when the gap is too small. Capacity doubles, or becomes exactly Count +
            // length if doubling is not enough. Example: a full 4-item buffer gets one insert, so
            // required is 5 and doubled is 8, newGapEnd is 8, and the gap becomes cells 4 to 8.
            if (length > gapEnd - gapStart) {
                int required = Count + length;
                int newCapacity = buffer.Length * 2;
                if (newCapacity < required) { newCapacity = required; }
                T[] newBuffer = new T[newCapacity];
                // The items after the gap keep their count but move to the end of the new array.
                int newGapEnd = newBuffer.Length - (buffer.Length - gapEnd);
                System.Array.Copy(buffer, 0, newBuffer, 0, gapStart);
                System.Array.Copy(buffer, gapEnd, newBuffer, newGapEnd, newBuffer.Length - newGapEnd);
                buffer = newBuffer;
                gapEnd = newGapEnd;
            }
        }

        public System.Collections.Generic.IEnumerator<T> GetEnumerator()
        {
            // Count is read once, so items added during enumeration are not visited.
            int count = Count;
            for (int i = 0; i < count; i++) {
                yield return this[i];
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public void Insert(int index,T item) {
            // After MoveGap, index equals gapStart, so growing keeps the gap at the insertion
            // point.
            MoveGap(index);
            EnsureGapCapacity(1);
            buffer[index] = item;
            gapStart++;
        }

        public void InsertRange(int index,System.Collections.Generic.ICollection<T> collection)
        {
            int count = collection.Count;
            if (count > 0) {
                MoveGap(index);
                EnsureGapCapacity(count);
                // The collection is copied straight into the gap, starting at gapStart.
                collection.CopyTo(buffer, gapStart);
                gapStart+=count;
            }
        }

        private void MoveGap(int index)
        {
            if (index != gapStart) {
                // With an empty gap no items need shifting, so the gap is simply repositioned.
                if (gapEnd - gapStart == 0) {
                    gapStart = (gapEnd = index);
                } else if (index < gapStart) {
                    int moveCount = gapStart - index;
                    int clearCount = (gapEnd - gapStart < moveCount) ? (gapEnd - gapStart) : moveCount;
                    System.Array.Copy(buffer, index, buffer, gapEnd - moveCount, moveCount);
                    gapStart -= moveCount;
                    gapEnd -= moveCount;
                    System.Array.Clear(buffer, index, clearCount);
                } else {
                    int moveCount = index - gapStart;
                    // Items after the gap shift left into it, and cells from the later of index
                    // and the old gapEnd up to the new gapEnd are cleared.
                    int clearStart = (index > gapEnd) ? index : gapEnd;
                    System.Array.Copy(buffer, gapEnd, buffer, gapStart, moveCount);
                    gapStart += moveCount;
                    gapEnd += moveCount;
                    System.Array.Clear(buffer, clearStart, gapEnd - clearStart);
                }
            }
        }

        public void RemoveAt(int index) {
            MoveGap(index);
            // Removing clears the first cell after the gap, then widens the gap over it.
            buffer[gapEnd] = default(T);
            ++gapEnd;
        }

        public void RemoveRange(int index,int count) {
            if (count > 0) {
                MoveGap(index);
                System.Array.Clear(buffer, gapEnd, count);
                gapEnd += count;
            }
        }

        public int Count
        {
            get { return (buffer.Length - (gapEnd - gapStart)); }
        }

        public T this[int index]
        {
            get
            {
                // Indices at or past gapStart skip the gap; with the gap at 2..5, index 3 reads
                // cell 6.
                return (index >= gapStart) ? buffer[index+(gapEnd-gapStart)] : buffer[index];
            }
            set
            {
                if (index >= gapStart) { index += gapEnd - gapStart; }
                buffer[index] = value;
            }
        }

        public GapBuffer(int capacity = 0) {
            buffer = new T[capacity];
            // The whole initial array is the gap, so Count starts at 0.
            gapEnd = buffer.Length;
        }
    }
}
