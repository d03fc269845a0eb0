/*
 * Exposes an ArrayManager<T> through IArrayManagerWrapper<T>, forwarding each member to the
 * manager given at construction. Calls that yield segments or child managers come in two forms:
 * one returns the raw ArraySegmentEx<T>, the other puts a new wrapper around it.
 * AllocSegmentWrapper returns the raw segment, while AllocSegment returns a wrapper. Overloads
 * that take wrapper lists unwrap each element through InnerObject into a new List before
 * forwarding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// This is a wrapper to MAC's ArrayManager. This simply 
    /// forwards the method will be called to the MAC's ArrayManager.
    /// </summary>
    public class ArrayManagerWrapper<T> : IArrayManagerWrapper<T>
    {
        /// <summary>
        /// Fixed at construction with no null check; every member forwards to it.
        /// </summary>
        private readonly ArrayManager<T> _mgr;

        public ArrayManagerWrapper(ArrayManager<T> mgr)
        {
            _mgr = mgr;
        }

        public ArraySegmentEx<T> GetSegment(int maxLength)
        {
            return _mgr.GetSegment(maxLength);
        }

        public IArraySegmentExWrapper<T> GetSegmentWrapper(int maxLength)
        {
            // A new wrapper is made on every call, so two calls never return the same wrapper
            // object even for the same segment.
            return new ArraySegmentExWrapper<T>(_mgr.GetSegment(maxLength));
        }

        /// <summary>
        /// Returns the raw segment from AllocSegment, without a wrapper.
        /// </summary>
        public ArraySegmentEx<T> AllocSegmentWrapper(ArraySegmentEx<T> segmentToAllocate, int maxLength)
        {
            return _mgr.AllocSegment(segmentToAllocate, maxLength);
        }


        /// <summary>
        /// Same allocation as AllocSegmentWrapper, with the result wrapped.
        /// </summary>
        public IArraySegmentExWrapper<T> AllocSegment(ArraySegmentEx<T> segmentToAllocate, int maxLength)
        {
            return new ArraySegmentExWrapper<T>(_mgr.AllocSegment(segmentToAllocate, maxLength));
        }

        public IArrayManagerWrapper<T> GetArrayManager()
        {
            // The child manager gets its own new wrapper, so calls on the result reach the child
            // and not this manager.
            return new ArrayManagerWrapper<T>(_mgr.GetArrayManager());
        }
        public IArrayManagerWrapper<T> GetArrayManager(int minCapacityToReserve)
        {
            return new ArrayManagerWrapper<T>(_mgr.GetArrayManager(minCapacityToReserve));
        }

        public void Reset()
        {
            _mgr.Reset();
        }

        public void ClearSegment(ArraySegmentEx<T> segmentToClear)
        {
            _mgr.ClearSegment(segmentToClear);
        }

        public void ClearSegment(IArraySegmentExWrapper<T> segmentToClear)
        {
            // Passes the wrapped segment through InnerObject, so the manager only ever sees raw
            // segments.
            _mgr.ClearSegment(segmentToClear.InnerObject);
        }

        public void ClearSegments() // Version 0
        {
            _mgr.ClearSegments();
        }

        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear) // Version 1 not for IList
        {
            _mgr.ClearSegments(segmentsToClear);
        }

        public void ClearSegments(IList<IArraySegmentExWrapper<T>> segmentsToClear) // Version 1 ILists
        {
            // Builds a new list of inner segments, so the manager receives a copy and the caller's
            // list is left as it was.
            List<ArraySegmentEx<T>> array = segmentsToClear.Select(a => a.InnerObject).ToList();
            _mgr.ClearSegments(array);
        }

        public void ClearSegments(List<ArraySegmentEx<T>> segmentsToClear, ArrayManager<T>.ClearSegmentsMode clearMode) // Version 2 not for IList
        {
            _mgr.ClearSegments(segmentsToClear, clearMode);
        }

        public void ClearSegments(IList<IArraySegmentExWrapper<T>> segmentsToClear, ArrayManager<T>.ClearSegmentsMode clearMode) // Version 2 ILists
        {
            List<ArraySegmentEx<T>> array = segmentsToClear.Select(a => a.InnerObject).ToList();
            // Same unwrapping as the overload above, with clearMode passed through unchanged.
            _mgr.ClearSegments(array, clearMode);
        }

        public void ClearData()
        {
            _mgr.ClearData();
        }


        public object User
        {
            get
            {
                return _mgr.User;
            }
            set
            {
                _mgr.User = value;
            }
        }

        public int Count { get { return _mgr.Count; } }
        public int TotalLength { get { return _mgr.TotalLength; } }
        public int Offset { get { return _mgr.Offset; } }
        public int UsedLength { get { return _mgr.UsedLength; } }
        public int RemainingLength { get { return _mgr.RemainingLength; } }
        public string StackTrace { get { return _mgr.StackTrace; } }
        public long Uid { get { return _mgr.Uid; } }
        public long ParentUid { get { return _mgr.ParentUid; } }

        public IList<ArraySegmentEx<T>> Segments
        {
            get { return _mgr.Segments; }
        }

        public IList<IArraySegmentExWrapper<T>> WrapperSegments
        {

            // Each read builds a fresh list of new wrappers, so changes to the returned list do
            // not reach the manager's segment list.
            get { return Segments.Select(a => new ArraySegmentExWrapper<T>(a)).Cast<IArraySegmentExWrapper<T>>().ToList(); }
        }

    }
}
