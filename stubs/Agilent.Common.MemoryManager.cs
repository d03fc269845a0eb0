// Stand-in for the maker's Agilent.Common.MemoryManager assembly: array managers that hand out segments of one backing array.
// ArrayManager<T> owns the range [Offset, Offset + TotalLength) of the backing array. GetSegment hands out the first free
// range that fits; AllocSegment keeps a live segment of this manager whose room fits, else gives its room back and takes new
// room; ClearSegment(s) give room back (ClearSegments(list, 1) keeps the first); GetArrayManager(min) carves a child manager
// over a range of this one, whose ParentUid is this Uid. Count is the number of live segments, UsedLength their room, and
// UsedLength + RemainingLength = TotalLength.
// ArraySegmentEx<T> is a window on the backing array: Count elements of at most MaxLength; copies convert element types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Agilent.Common.MemoryManager
{
    public interface IArraySegmentEx<T>
    {
        int Length { get; }

        int MaxLength { get; }

        int InnerLowerBound { get; }

        T[] InnerArray();

        void Resize(int count);
    }

    public interface ISpannedArray<T>
    {
        int Length { get; }

        T this[int index] { get; }
    }

    internal static class UidSource
    {
        private static long s_last;

        public static long Next()
        {
            return Interlocked.Increment(ref s_last);
        }
    }

    public class ArrayManager<T>
    {
        public enum ClearSegmentsMode { All, KeepFirst }

        private readonly T[] m_array;
        private readonly List<ArraySegmentEx<T>> m_segments = new List<ArraySegmentEx<T>>();

        public ArrayManager(int totalLength) : this(new T[totalLength], 0, totalLength, 0)
        {
        }

        private ArrayManager(T[] array, int offset, int totalLength, long parentUid)
        {
            m_array = array;
            Offset = offset;
            TotalLength = totalLength;
            ParentUid = parentUid;
            Uid = UidSource.Next();
            StackTrace = Environment.StackTrace;
        }

        public object User { get; set; }

        public long Uid { get; }

        public long ParentUid { get; }

        public string StackTrace { get; }

        public int Offset { get; }

        public int TotalLength { get; }

        public int Count
        {
            get { lock (m_segments) return m_segments.Count; }
        }

        public int UsedLength
        {
            get { lock (m_segments) return m_segments.Sum(s => s.MaxLength); }
        }

        public int RemainingLength
        {
            get { return TotalLength - UsedLength; }
        }

        /// <summary>
        /// The live segments, in the order they were handed out.
        /// </summary>
        public List<ArraySegmentEx<T>> Segments
        {
            get { lock (m_segments) return new List<ArraySegmentEx<T>>(m_segments); }
        }

        public ArraySegmentEx<T> GetSegment(int maxLength)
        {
            lock (m_segments)
            {
                int start = Offset;
                foreach (ArraySegmentEx<T> segment in m_segments.OrderBy(s => s.InnerLowerBound))
                {
                    if (segment.InnerLowerBound - start >= maxLength)
                        break;
                    start = segment.InnerLowerBound + segment.MaxLength;
                }
                if (start + maxLength > Offset + TotalLength)
                    throw new InsufficientMemoryException(string.Format("No free range of {0} elements is left in ArrayManager {1}", maxLength, Uid));
                ArraySegmentEx<T> newSegment = new ArraySegmentEx<T>(this, m_array, start, maxLength);
                m_segments.Add(newSegment);
                return newSegment;
            }
        }

        public ArraySegmentEx<T> AllocSegment(ArraySegmentEx<T> segmentToAllocate, int maxLength)
        {
            lock (m_segments)
            {
                if (segmentToAllocate != null && m_segments.Contains(segmentToAllocate) && segmentToAllocate.MaxLength >= maxLength)
                {
                    segmentToAllocate.Resize(maxLength);
                    return segmentToAllocate;
                }
                m_segments.Remove(segmentToAllocate);
                return GetSegment(maxLength);
            }
        }

        public ArrayManager<T> GetArrayManager()
        {
            return GetArrayManager(RemainingLength);
        }

        public ArrayManager<T> GetArrayManager(int minCapacityToReserve)
        {
            ArraySegmentEx<T> range = GetSegment(minCapacityToReserve);
            return new ArrayManager<T>(m_array, range.InnerLowerBound, minCapacityToReserve, Uid);
        }

        public void ClearSegment(ArraySegmentEx<T> segmentToClear)
        {
            lock (m_segments)
            {
                m_segments.Remove(segmentToClear);
            }
        }

        public void ClearSegments()
        {
            lock (m_segments)
            {
                m_segments.Clear();
            }
        }

        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear)
        {
            ClearSegments(segmentsToClear, 0);
        }

        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear, ClearSegmentsMode clearMode)
        {
            ClearSegments(segmentsToClear, clearMode == ClearSegmentsMode.KeepFirst ? 1 : 0);
        }

        /// <summary>
        /// Gives back the room of the listed segments from startIndex on.
        /// </summary>
        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear, int startIndex)
        {
            lock (m_segments)
            {
                for (int i = startIndex; i < segmentsToClear.Count; i++)
                {
                    m_segments.Remove(segmentsToClear[i]);
                }
            }
        }

        /// <summary>
        /// Zeroes this manager's whole range.
        /// </summary>
        public void ClearData()
        {
            Array.Clear(m_array, Offset, TotalLength);
        }

        /// <summary>
        /// Gives back all room and zeroes it.
        /// </summary>
        public void Reset()
        {
            ClearSegments();
            ClearData();
        }
    }

    public class ArraySegmentEx<T> : IArraySegmentEx<T>, IEnumerable<T>
    {
        private readonly T[] m_array;
        private readonly int m_offset;

        internal ArraySegmentEx(ArrayManager<T> parent, T[] array, int offset, int maxLength)
        {
            Parent = parent;
            m_array = array;
            m_offset = offset;
            MaxLength = maxLength;
            Count = maxLength;
            Uid = UidSource.Next();
            StackTrace = Environment.StackTrace;
        }

        public ArrayManager<T> Parent { get; }

        public int MaxLength { get; }

        public int Count { get; private set; }

        public int Length
        {
            get { return Count; }
        }

        public int Rank
        {
            get { return 1; }
        }

        public int InnerLowerBound
        {
            get { return m_offset; }
        }

        public int InnerUpperBound
        {
            get { return m_offset + Count - 1; }
        }

        public object SyncRoot
        {
            get { return m_array.SyncRoot; }
        }

        public bool KeepAlive { get; set; }

        public long Uid { get; }

        public string StackTrace { get; }

        public T[] StdArray
        {
            get { return ToArray(); }
        }

        public T this[int index]
        {
            get { return m_array[InnerIndex(index, 1)]; }
            set { m_array[InnerIndex(index, 1)] = value; }
        }

        public T[] InnerArray()
        {
            return m_array;
        }

        public void Resize(int count)
        {
            if (count < 0 || count > MaxLength)
                throw new ArgumentOutOfRangeException("count", count, "The segment holds at most " + MaxLength + " elements");
            Count = count;
        }

        public ArraySegmentEx<T> GetSubArray(int offset, int length)
        {
            return new ArraySegmentEx<T>(Parent, m_array, InnerIndex(offset, length), length);
        }

        public void Clear()
        {
            Array.Clear(m_array, m_offset, Count);
        }

        public bool Contains(T item)
        {
            return Array.IndexOf(m_array, item, m_offset, Count) >= 0;
        }

        public T[] ToArray()
        {
            T[] copy = new T[Count];
            Array.Copy(m_array, m_offset, copy, 0, Count);
            return copy;
        }

        public IEnumerator<T> GetEnumerator()
        {
            for (int i = 0; i < Count; i++)
            {
                yield return m_array[m_offset + i];
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void CopyTo(Array destinationArray)
        {
            CopyTo(destinationArray, 0, 0, Count);
        }

        public void CopyTo(Array destinationArray, int destinationIndex)
        {
            CopyTo(destinationArray, 0, destinationIndex, Count);
        }

        public void CopyTo(Array destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            Type elementType = destinationArray.GetType().GetElementType();
            for (int i = 0; i < length; i++)
            {
                destinationArray.SetValue(Convert(this[sourceIndex + i], elementType), destinationIndex + i);
            }
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray)
        {
            CopyTo(destinationArray, 0, 0, Count, false);
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int destinationIndex)
        {
            CopyTo(destinationArray, 0, destinationIndex, Count, false);
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            CopyTo(destinationArray, sourceIndex, destinationIndex, length, false);
        }

        /// <summary>
        /// Copies into another segment, converting the elements; doResize sets its Count to the end of the copy.
        /// </summary>
        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            if (doResize)
                destinationArray.Resize(destinationIndex + length);
            else if (destinationIndex + length > destinationArray.Length)
                throw new ArgumentException("The copy ends past the destination segment");
            TDest[] destination = destinationArray.InnerArray();
            for (int i = 0; i < length; i++)
            {
                destination[destinationArray.InnerLowerBound + destinationIndex + i] = (TDest)Convert(this[sourceIndex + i], typeof(TDest));
            }
        }

        public void CopyFrom(Array sourceArray)
        {
            CopyFrom(sourceArray, 0, 0, sourceArray.Length, false);
        }

        public void CopyFrom(Array sourceArray, int destinationIndex)
        {
            CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }

        public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
        }

        public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            CopyIn(i => sourceArray.GetValue(sourceIndex + i), destinationIndex, length, doResize);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray)
        {
            CopyFrom(sourceArray, 0, 0, sourceArray.Length, false);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int destinationIndex)
        {
            CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            if (sourceIndex + length > sourceArray.Length)
                throw new ArgumentException("The copy ends past the source segment");
            TSrc[] source = sourceArray.InnerArray();
            CopyIn(i => source[sourceArray.InnerLowerBound + sourceIndex + i], destinationIndex, length, doResize);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray)
        {
            CopyFrom(sourceArray, 0, 0, sourceArray.Length, false);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int destinationIndex)
        {
            CopyFrom(sourceArray, 0, destinationIndex, sourceArray.Length, false);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            CopyFrom(sourceArray, sourceIndex, destinationIndex, length, false);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            CopyIn(i => sourceArray[sourceIndex + i], destinationIndex, length, doResize);
        }

        private void CopyIn(Func<int, object> read, int destinationIndex, int length, bool doResize)
        {
            if (doResize)
                Resize(destinationIndex + length);
            InnerIndex(destinationIndex, length);
            for (int i = 0; i < length; i++)
            {
                m_array[m_offset + destinationIndex + i] = (T)Convert(read(i), typeof(T));
            }
        }

        /// <summary>
        /// The backing array's index of element index, checking that length elements from it lie within Count.
        /// </summary>
        private int InnerIndex(int index, int length)
        {
            if (index < 0 || length < 0 || index + length > Count)
                throw new IndexOutOfRangeException(string.Format("Elements {0} to {1} lie outside the segment of {2}", index, index + length - 1, Count));
            return m_offset + index;
        }

        private static object Convert(object value, Type type)
        {
            return type.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, type);
        }
    }
}
