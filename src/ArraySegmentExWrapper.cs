/*
 * Adapts an ArraySegmentEx<T> to IArraySegmentExWrapper<T> by forwarding to the segment held from
 * construction. Overloads that accept another wrapper pass its InnerObject, so every copy runs
 * between raw segments. Add, Remove, IndexOf, Insert and RemoveAt throw NotSupportedException. The
 * indexer, Clear, Contains and every copy overload pass through, and IsReadOnly reports false
 * because elements can still be written. GetSubArray wraps the inner sub-array in a new wrapper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Wrapper to MAC's ArraySegmentEx.  This is created for mocking purpose.
    /// </summary>
    public class ArraySegmentExWrapper<T> : IArraySegmentExWrapper<T>
    {
        /// <summary>
        /// Set once at construction; InnerObject exposes it so ArrayManagerWrapper and the
        /// wrapper-taking overloads here can unwrap it.
        /// </summary>
        private readonly ArraySegmentEx<T> _innerObject;

        public ArraySegmentExWrapper(ArraySegmentEx<T> innerObject)
        {
            _innerObject = innerObject;
        }

        public void Resize(int count)
        {
            // Resizing is done entirely by the inner segment; the wrapper keeps no length of its
            // own.
            InnerObject.Resize(count);
        }

        public void CopyTo(T[] destinationArray)
        {
            InnerObject.CopyTo(destinationArray);
        }

        public void CopyTo(T[] destinationArray, int destinationIndex)
        {
            InnerObject.CopyTo(destinationArray, destinationIndex);
        }

        public bool Remove(T item)
        {
            // Element removal is not forwarded; any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        public void CopyTo(T[] destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyTo(destinationArray, sourceIndex, destinationIndex, length);
        }

        public void CopyTo(Array destinationArray)
        {
            InnerObject.CopyTo(destinationArray);
        }

        public void CopyTo(Array destinationArray, int destinationIndex)
        {
            InnerObject.CopyTo(destinationArray, destinationIndex);
        }

        public void CopyTo(Array destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyTo(destinationArray, sourceIndex, destinationIndex, length);
        }

        /// <summary>
        /// TDest may differ from T; the inner segment's generic CopyTo handles copying across
        /// element types.
        /// </summary>
        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray)
        {
            InnerObject.CopyTo(destinationArray);
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int destinationIndex)
        {
            InnerObject.CopyTo(destinationArray, destinationIndex);
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyTo(destinationArray, sourceIndex, destinationIndex, length);
        }

        public void CopyTo<TDest>(IArraySegmentEx<TDest> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            // The doResize flag goes to the inner segment unchanged; this wrapper does no resizing
            // of its own.
            InnerObject.CopyTo(destinationArray, sourceIndex, destinationIndex, length, doResize);
        }

        public void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray)
        {
            // The destination is unwrapped first; a null destination throws NullReferenceException
            // here before any copy starts.
            InnerObject.CopyTo(destinationArray.InnerObject);
        }

        public void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int destinationIndex)
        {
            InnerObject.CopyTo(destinationArray.InnerObject, destinationIndex);
        }

        public void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyTo(destinationArray.InnerObject, sourceIndex, destinationIndex, length);
        }

        public void CopyTo<TDest>(IArraySegmentExWrapper<TDest> destinationArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            InnerObject.CopyTo(destinationArray.InnerObject, sourceIndex, destinationIndex, length, doResize);
        }

        public void CopyFrom(Array sourceArray)
        {
            // The CopyFrom overloads mirror CopyTo with the direction reversed, filling the inner
            // segment from the source.
            InnerObject.CopyFrom(sourceArray);
        }

        public void CopyFrom(Array sourceArray, int destinationIndex)
        {
            InnerObject.CopyFrom(sourceArray, destinationIndex);
        }

        public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length);
        }

        public void CopyFrom(Array sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length, doResize);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray)
        {
            InnerObject.CopyFrom(sourceArray);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int destinationIndex)
        {
            InnerObject.CopyFrom(sourceArray, destinationIndex);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length);
        }

        public void CopyFrom<TSrc>(IArraySegmentEx<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length, doResize);
        }

        public void CopyFrom<TSrc>(IArraySegmentExWrapper<TSrc> sourceArray)
        {
            // The source wrapper is unwrapped so the inner segments copy directly from one
            // another.
            InnerObject.CopyFrom(sourceArray.InnerObject);
        }

        public void CopyFrom<TSrc>(IArraySegmentExWrapper<TSrc> sourceArray, int destinationIndex)
        {
            InnerObject.CopyFrom(sourceArray.InnerObject, destinationIndex);
        }

        public void CopyFrom<TSrc>(IArraySegmentExWrapper<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyFrom(sourceArray.InnerObject, sourceIndex, destinationIndex, length);
        }

        public void CopyFrom<TSrc>(IArraySegmentExWrapper<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            InnerObject.CopyFrom(sourceArray.InnerObject, sourceIndex, destinationIndex, length, doResize);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray)
        {
            // Spanned-array sources go straight to the inner segment's matching CopyFrom overload.
            InnerObject.CopyFrom(sourceArray);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int destinationIndex)
        {
            InnerObject.CopyFrom(sourceArray, destinationIndex);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length);
        }

        public void CopyFrom<TSrc>(ISpannedArray<TSrc> sourceArray, int sourceIndex, int destinationIndex, int length, bool doResize)
        {
            InnerObject.CopyFrom(sourceArray, sourceIndex, destinationIndex, length, doResize);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return InnerObject.GetEnumerator();
        }

        public T[] InnerArray()
        {
            // Returns whatever array the inner segment's InnerArray gives, without wrapping it.
            return InnerObject.InnerArray();
        }

        public IArraySegmentExWrapper<T> GetSubArray(int offset, int length)
        {
            // The sub-array is wrapped in a new wrapper, so it can be used like any other wrapped
            // segment.
            return new ArraySegmentExWrapper<T>(InnerObject.GetSubArray(offset, length));
        }

        public void Add(T item)
        {
            // Appending is not forwarded; any call throws NotSupportedException.
            throw new NotSupportedException();
        }

        public void Clear()
        {
            // Unlike Add and Remove, Clear is forwarded to the inner segment.
            InnerObject.Clear();
        }

        public bool Contains(T item)
        {
            return InnerObject.Contains(item);
        }

        public T[] ToArray()
        {
            return InnerObject.ToArray();
        }

        public int Length
        {
            get { return InnerObject.Length; }
        }

        public int Count
        {
            get { return InnerObject.Count; }
        }

        public bool IsReadOnly
        {
            // Always false, even though Add, Insert and the removal members throw, because the
            // indexer setter still writes elements.
            get { return false; }
        }

        public int MaxLength
        {
            get { return InnerObject.MaxLength; }
        }

        public int IndexOf(T item)
        {
            // Throws even though Contains is forwarded, so callers can test for an item but cannot
            // get its position.
            throw new NotSupportedException();
        }

        public void Insert(int index, T item)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Both reads and writes go straight to the inner segment's indexer.
        /// </summary>
        public T this[int index]
        {
            get
            {
                return InnerObject[index];
            }
            set
            {
                InnerObject[index] = value;
            }
        }

        public int Rank
        {
            get { return InnerObject.Rank; }
        }

        public int InnerLowerBound
        {
            get { return InnerObject.InnerLowerBound; }
        }

        public int InnerUpperBound
        {
            get { return InnerObject.InnerUpperBound; }
        }

        public object SyncRoot
        {
            get { return InnerObject.SyncRoot; }
        }

        public ArrayManager<T> Parent
        {
            // Returns the raw parent ArrayManager<T>, not an ArrayManagerWrapper.
            get { return InnerObject.Parent; }
        }

        public bool KeepAlive
        {
            get
            {
                return InnerObject.KeepAlive;
            }
            set
            {
                InnerObject.KeepAlive = value;
            }
        }

        public long Uid
        {
            get { return InnerObject.Uid; }
        }

        public string StackTrace
        {
            get { return InnerObject.StackTrace; }
        }

        public T[] StdArray
        {
            get
            {
                return InnerObject.StdArray;
            }
        }

        /// <summary>
        /// The unwrapped segment that the wrapper-taking overloads and ArrayManagerWrapper pass to
        /// the manager.
        /// </summary>
        public ArraySegmentEx<T> InnerObject
        {
            get { return _innerObject; }
        }

        /// <summary>
        /// The non-generic enumerator routes to the generic one, so both walk the inner segment.
        /// </summary>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
