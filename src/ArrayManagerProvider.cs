/*
 * Holds one float and one double array manager that measurement code draws array segments from,
 * and signals listeners through Updated when segments should be allocated or freed.
 * SetArrayManager replaces both managers together under a writer lock, clearing the old pair's
 * segments first. GetArrayManager<T> reads under a reader lock and picks the manager by element
 * type. RaiseAllocateArraySegmentsEvent and RaiseFreeSegmentMemory raise the same Updated event
 * and differ only in the value they give Active, so handlers must read Active to tell them apart.
 * Both return early after a debug assert while either manager is null, so SetArrayManager must run
 * first.
 */
using System;
using System.Threading;
using Agilent.Common.MemoryManager;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// This is IArrayManagerProvider implementation.
    /// </summary>
    public class ArrayManagerProvider : IArrayManagerProviderImpl
    {

        /// <summary>
        /// Both managers start null and Active starts false until one of the raise methods runs.
        /// </summary>
        public ArrayManagerProvider()
        {
        }


        /// <summary>
        /// Called when the array managers can be allocated.
        /// </summary>
        public void SetArrayManager(ArrayManager<float> newArrManFloat, ArrayManager<double> newArrManDouble)
        {
            // Input with a null manager is refused after a debug assert, and the current pair
            // stays as it was.
            if (newArrManFloat == null || newArrManDouble == null)
            {
                AssertUtil.DebugAssert("ArrayManagerProvider.SetArrayManager()", false, String.Format("Null ArrayManager(s) were given: newArrManFloat={0}, newArrManDouble={1}",
                                        newArrManFloat == null ? "null" : "non-null", newArrManDouble == null ? "null" : "non-null"));
                return;
            }

            // Passing the pair already held does nothing, so segments the listeners allocated are
            // not cleared.
            if (newArrManFloat == _arrManFloat && newArrManDouble == _arrManDouble)
            {
                return;
            }

            // Keeps the rule that the two managers change together: a new double manager with the
            // same float manager, or the reverse, is refused and nothing changes.
            if (newArrManFloat == _arrManFloat || newArrManDouble == _arrManDouble)
            {
                AssertUtil.DebugAssert("ArrayManagerProvider.SetArrayManager()", false,
                    String.Format("One of the given ArrayManagers is the same and the other is different. The both should be the same or the both should be different.: newArrManFloat={0}, newArrManDouble={1}",
                    newArrManFloat == _arrManFloat ? "same" : "different", newArrManDouble == _arrManDouble ? "same" : "different"));
                return;
            }

            // The exclusive lock keeps GetArrayManager readers from seeing one old manager and one
            // new one during the swap.
            _rwLock.AcquireWriterLock(Timeout.Infinite); //Acquire an exclusive lock

            try
            {
                // clear segments in the old array manager if it is not null.
                if (_arrManFloat != null)
                {
                    // The outgoing managers release their segments before being dropped; on the
                    // first call both fields are null and this is skipped.
                    _arrManFloat.ClearSegments();
                }
                if (_arrManDouble != null)
                {
                    _arrManDouble.ClearSegments();
                }

                // set the new ones.
                _arrManFloat = newArrManFloat;
                _arrManDouble = newArrManDouble;
            }
            finally
            {
                // Released in finally, so an exception from ClearSegments does not leave the
                // writer lock held and block every later reader.
                _rwLock.ReleaseWriterLock();
            }
        }


        /// <summary>
        /// Event triggered to allocate array segments in the given ArrayManager.
        /// </summary>
        public event EventHandler Updated;

        #region Event Handlers

        /// <summary>
        /// Raises the event that lets the measurement allocate its array segments.
        /// </summary>
        public void RaiseAllocateArraySegmentsEvent(bool clearExistingSegments)
        {
            // Active is set before the null check, so it reflects the request even when the event
            // is not raised.
            Active = true;

            if (_arrManFloat == null || _arrManDouble == null)
            {
                AssertUtil.DebugAssert("ArrayManagerProvider.AllocateArraySegments()", false,
                    String.Format("ArrayManager(s) are still null: _arrManFloat={0},  _arrManDouble={1}",
                    _arrManFloat == null ? "null" : "non-null", _arrManDouble == null ? "null" : "non-null"));
                return;
            }

            if (clearExistingSegments)
            {
                // Clearing runs before the handlers, so they allocate into managers with no
                // leftover segments.
                InvalidateArraySegments();
            }

            // invoke the event
            if (Updated != null)
            {
                // Raised synchronously on the caller's thread; handlers read Active, true here, to
                // know they should allocate.
                Updated(this, EventArgs.Empty);
            }
        }

        public void RaiseFreeSegmentMemory()
        {
            // Handlers get the same Updated event as for allocation and read Active false as a
            // request to free.
            Active = false;

            if (_arrManFloat == null || _arrManDouble == null)
            {
                AssertUtil.DebugAssert("ArrayManagerProvider.AllocateArraySegments()", false,
                    String.Format("ArrayManager(s) are still null: _arrManFloat={0},  _arrManDouble={1}",
                    _arrManFloat == null ? "null" : "non-null", _arrManDouble == null ? "null" : "non-null"));
                return;
            }

            // invoke the event
            if (Updated != null)
            {
                Updated(this, EventArgs.Empty);
            }
        }

        #endregion

        #region IArrayManagerProvider Interface

        /// <summary>
        /// Returns _currentUpdateType, which starts as AllocateArraySegments; the setter is
        /// private.
        /// </summary>
        public ArrayManagerUpdateType CurrentUpdateType
        {
            get
            {
                return _currentUpdateType;
            }
            private set
            {
                _currentUpdateType = value;
            }
        }


        /// <summary>
        /// A custom object to be persisted.
        /// </summary>
        public object User
        {
            get
            {
                // The setter stores the same object in both managers, so reading it back from the
                // float manager stands for the pair.
                return _arrManFloat.User;
            }
            set
            {
                _arrManFloat.User = value;
                _arrManDouble.User = value;
            }
        }

        /// <summary>
        /// If true, this provider is in active state and allocate array segments memory.
        /// </summary>
        public bool Active { get; private set; }

        /// <summary>
        /// returns the array manager for the given element type
        /// </summary>
        internal ArrayManager<T> GetArrayManager<T>()
        {
            // Any number of readers may hold this lock at once, but not while SetArrayManager
            // holds the writer lock.
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try
            {
                // The type test picks the field whose element type equals T, so the as-cast
                // matches exactly; any other T, for example int, throws ArgumentException, and the
                // finally block still releases the reader lock.
                if (typeof(T) == typeof(float))
                {
                    return _arrManFloat as ArrayManager<T>;
                }
                if (typeof(T) == typeof(double))
                {
                    return _arrManDouble as ArrayManager<T>;
                }

                throw new ArgumentException("ArrayManagerProvider.GetArrayManager<T>(): Type(" + typeof(T).ToString() + ") is not supported.");
            }
            finally
            {
                _rwLock.ReleaseReaderLock();
            }
        }

        #endregion

        /// <summary>
        /// Free the array segments in ArrayManager. 
        /// </summary>
        private void InvalidateArraySegments()
        {
            // Called from RaiseAllocateArraySegmentsEvent after that method's own null check has
            // already passed.
            if (_arrManFloat == null || _arrManDouble == null)
            {
                AssertUtil.DebugAssert("ArrayManagerProvider.InvalidateArraySegments()", false,
                    String.Format("ArrayManager(s) are still null: _arrManFloat={0},  _arrManDouble={1}",
                    _arrManFloat == null ? "null" : "non-null", _arrManDouble == null ? "null" : "non-null"));
                return;
            }

            _arrManFloat.ClearSegments();
            _arrManDouble.ClearSegments();
        }

        /// <summary>
        /// Guards the two manager fields so they are always swapped as a pair.
        /// </summary>
        private ReaderWriterLock _rwLock = new ReaderWriterLock();
        # region private variables
        private ArrayManager<float> _arrManFloat;
        private ArrayManager<double> _arrManDouble;

        /// <summary>
        /// Initial value reported by CurrentUpdateType.
        /// </summary>
        private ArrayManagerUpdateType _currentUpdateType = ArrayManagerUpdateType.AllocateArraySegments;

        #endregion
    }
}
