using System;
using System.Collections.Generic;
using System.Threading;
using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
	/// <summary>
	/// It supports a functionality equivalent to MultipleArrayManagerConnector and you can attach it to
    /// the multiple "Multiple" providers at once Add{Parent}ArrayManagerProvider().  or use
    /// SetArrayManager() anytime of your program instead of a provider.
	/// </summary>
	public class ArrayManagerObserver : IArrayManagerObserverImpl
	{
        #region private fields

        /// <summary>
        /// The parent that supplies ArrayManagers and the update type. It is an
        /// ArrayManagerProvider or an ArrayManagerObserver, matched by exact type, or null. While
        /// it is non-null it takes precedence over the local managers.
        /// </summary>
        private object _activeParent;

        /// <summary>
        /// Set only through SetArrayManager, and only while no parent is subscribed. The Add
        /// methods refuse to subscribe while either one is set.
        /// </summary>
        private Agilent.Common.MemoryManager.ArrayManager<float> _localArrManFloatWhenDisconnected;
        private Agilent.Common.MemoryManager.ArrayManager<double> _localArrManDoubleWhenDisconnected;

        private volatile bool _disposed;
        private readonly List<INotifyUpdated> _providers = new List<INotifyUpdated>();
        private readonly List<IArrayManagerObserver> _observers = new List<IArrayManagerObserver>();
        /// <summary>
        /// Only the writer lock is taken. ReaderWriterLock lets the owning thread take the writer
        /// lock again, so handlers running on that thread while it is held can re-enter OnUpdated;
        /// other threads wait. GetArrayManager and CurrentUpdateType read state without it.
        /// </summary>
        private readonly ReaderWriterLock _rwLock = new System.Threading.ReaderWriterLock();

        #endregion private fields

        /// <summary>
        /// Returned by CurrentUpdateType when there is no parent. Nothing in this class changes it.
        /// </summary>
        private ArrayManagerUpdateType _localUpdateType = ArrayManagerUpdateType.AllocateArraySegments;

        /// <summary>
        /// Default constructor. Sets members to default values.
        /// </summary>
        public ArrayManagerObserver()
		{
		}
        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// This is needed by IArrayManagerObserverImpl (FxCop warns about it if it is
        /// simply in a derived class) and included in IDisposable methods.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag is set before the lock is taken. A second Dispose returns at once, and the
            // public methods throw ObjectDisposedException from then on.
            if (_disposed)
            {
                return;
            }

            _disposed = true;

            if (disposing)
            {
                // Dispose managed other objects here
                _rwLock.AcquireWriterLock(-1);
                try
                {
                    foreach (INotifyUpdated provider in _providers)
                    {
                        provider.Updated -= OnUpdated;
                    }

                    // Entries in _observers must be ArrayManagerObserver instances, as
                    // AddParentArrayManagerObserver also assumes.
                    foreach (Agilent.SA.MAC.IArrayManagerObserver observer in _observers)
                    {
                        (observer as Agilent.SA.MAC.ArrayManagerObserver).Updated -= OnUpdated;
                    }
                    _providers.Clear();
                    _observers.Clear();
                }
                finally
                {
                    _rwLock.ReleaseWriterLock();
                }
                _activeParent = null;
            }
        }
        /// <summary>
        /// AllocSegment to ArrayManager
        /// </summary>
        /// <param name="segmentToAllocate">ArraySegmentEx to allocate memory to</param>
        /// <param name="maxLength">Length to allocate</param>
        /// <typeparam name="T">type argument to ArrayManager</typeparam>
        /// <returns>The result ArraySegmentEx</returns>
        public ArraySegmentEx<T> AllocSegment<T>(ArraySegmentEx<T> segmentToAllocate, int maxLength)
        {
            Agilent.SA.Utils.AssertUtil.DebugAssert(
                "ArrayManagerObserver.AllocSegment()",
                segmentToAllocate != null,
                "The given segmentWrapperToAllocate is null. Make sure to create the ArraySegmentEx before calling this method.");
            // With no parent, T must be float or double, or GetArrayManager throws. With no
            // manager at all, the segment is returned unallocated.
            ArrayManager<T> arrMan = GetArrayManager<T>();
            if (arrMan != null)
            {
                return arrMan.AllocSegment(segmentToAllocate, maxLength);
            }
            return segmentToAllocate;
        }

        /// <summary>
        /// AllocSegment to ArrayManager
        /// </summary>
        /// <param name="segmentWrapperToAllocate">ArraySegmentEx to allocate memory to wrapped object</param>
        /// <param name="maxLength">Length to allocate</param>
        /// <typeparam name="T">type argument to ArrayManager</typeparam>
        /// <returns>The result ArraySegmentEx</returns>
        public IArraySegmentExWrapper<T> AllocSegment<T>(IArraySegmentExWrapper<T> segmentWrapperToAllocate, int maxLength)
        {
            // The segment returned by the inner call is not kept; the same wrapper is returned.
            AllocSegment(segmentWrapperToAllocate.InnerObject, maxLength);
            return segmentWrapperToAllocate;
        }

        #region Supports INotify.

        /// <summary>
        /// Add the parent ArrayManagerProvider to the 'AllocateArraySegments'.
        /// Cannot use this method with SetArrayManager<T>() within the same ArrayManagerObserver instance.
        /// </summary>
        /// <param name="providerToAdd">ArrayManagerProvider to add</param>
        public void AddParentArrayManagerProvider(INotifyUpdated providerToAdd)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }
            if (providerToAdd == null)
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert(
                    "ArrayManagerObserver.AddParentArrayManagerProvider()",
                    false,
                    "The given parent provider is null. Make sure to create the provider before calling this method.");
                return;
            }

            _rwLock.AcquireWriterLock(-1);
            try
            {
                // A repeated add does not subscribe twice, but below it still makes the provider
                // the active parent.
                if (!_providers.Contains(providerToAdd))
                {
                    // Parents and local managers are mutually exclusive, so this returns before
                    // subscribing.
                    if (_localArrManFloatWhenDisconnected != null ||
                        _localArrManDoubleWhenDisconnected != null)
                    {
                        Agilent.SA.Utils.AssertUtil.DebugAssert(
                            "ArrayManagerObserver.AddParentArrayManagerProvider()",
                            false,
                            string.Format(
                            "You cannot add a parent provider because this ArrayManagerObserver already has _localArrManFloatWhenDisconnected({0}) and/or _localArrManDoubleWhenDisconnected({1}). " +
                            "Don't specify local ArrayManagers if you want to subscribe to a parent provider.",
                            _localArrManFloatWhenDisconnected == null ? "null" : "not-null",
                            _localArrManDoubleWhenDisconnected == null ? "null" : "not-null"));
                        return;
                    }
                    providerToAdd.Updated += OnUpdated;
                    _providers.Add(providerToAdd);
                }
                // if added to Observer, we activate it to get ArrayManager<T>.
                _activeParent = providerToAdd;
                // providerToAdd must be an ArrayManagerProvider for this cast. Allocation is
                // raised now only if that provider is already active; otherwise it follows from
                // the provider's Updated event. Subscribers run while the writer lock is still
                // held.
                if (((ArrayManagerProvider)providerToAdd).Active)
                {
                    RaiseAllocateArraySegmentsEvent();
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Remove the parent ArrayManagerProvider to the 'AllocateArraySegments'.
        /// Cannot use this method with SetArrayManager<T>() within the same ArrayManagerObserver instance.
        /// </summary>
        /// <param name="providerToRemove">ArrayManagerProvider to remove</param>
        public void RemoveParentArrayManagerProvider(INotifyUpdated providerToRemove)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }
            if (providerToRemove == null)
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert(
                    "ArrayManagerObserver.RemoveParentArrayManagerProvider()",
                    false,
                    "The given parent provider is null. Make sure to give a valid provider to this method.");
                return;
            }

            _rwLock.AcquireWriterLock(-1);
            try
            {
                if (_providers.Contains(providerToRemove))
                {
                    // Removing the active parent leaves no parent. The local managers are null
                    // while a parent is subscribed, so GetArrayManager then returns null. No free
                    // event is raised here.
                    if (_activeParent == providerToRemove)
                    {
                        _activeParent = null;
                    }
                    providerToRemove.Updated -= OnUpdated;
                    _providers.Remove(providerToRemove);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Add the parent ArrayManagerObserver to allocate ArrayManager<T> given from it.
        /// Cannot use this method with SetArrayManager<T>() within the same ArrayManagerObserver instance.
        /// </summary>
        /// <param name="parentToAdd">ArrayManagerObserver to add</param>
        public void AddParentArrayManagerObserver(IArrayManagerObserver parentToAdd)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }
            if (parentToAdd == null)
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert(
                    "ArrayManagerObserver.AddParentArrayManagerObserver()",
                    false,
                    "The given parent observer is null. Make sure to create the observer before calling this method.");
                return;
            }

            _rwLock.AcquireWriterLock(-1);
            try
            {
                if (!_observers.Contains(parentToAdd))
                {
                    if (_localArrManFloatWhenDisconnected != null ||
                        _localArrManDoubleWhenDisconnected != null)
                    {
                        Agilent.SA.Utils.AssertUtil.DebugAssert(
                            "ArrayManagerObserver.AddParentArrayManagerObserver()",
                            false,
                            string.Format(
                            "You cannot add a parent observer because this ArrayManagerObserver already has _localArrManFloatWhenDisconnected({0}) and/or _localArrManDoubleWhenDisconnected({1}). " +
                            "Don't specify local ArrayManagers if you want to subscribe to a parent observer.",
                            _localArrManFloatWhenDisconnected == null ? "null" : "not-null",
                            _localArrManDoubleWhenDisconnected == null ? "null" : "not-null"));
                        return;
                    }
                    (parentToAdd as Agilent.SA.MAC.ArrayManagerObserver).Updated += OnUpdated;
                    _observers.Add(parentToAdd);
                }
                // if added to Observer, we activate it to get ArrayManager<T>.
                _activeParent = parentToAdd;
                // Same flow as AddParentArrayManagerProvider: the parent's Active flag decides
                // whether allocation is raised now.
                if (parentToAdd.Active)
                {
                    RaiseAllocateArraySegmentsEvent();
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Remove the parent ArrayManagerObserver to allocate ArrayManager<T> given from it.
        /// Cannot use this method with SetArrayManager<T>() within the same ArrayManagerObserver instance.
        /// </summary>
        /// <param name="parentToRemove">ArrayManagerObserver to remove</param>
        public void RemoveParentArrayManagerObserver(IArrayManagerObserver parentToRemove)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }
            if (parentToRemove == null)
            {
                Agilent.SA.Utils.AssertUtil.DebugAssert(
                    "ArrayManagerObserver.RemoveParentArrayManagerObserver()",
                    false,
                    "The given parent observer is null. Make sure to give a valid observer to this method.");
                return;
            }

            _rwLock.AcquireWriterLock(-1);
            try
            {
                if (_observers.Contains(parentToRemove))
                {
                    if (_activeParent == parentToRemove)
                    {
                        _activeParent = null;
                    }
                    (parentToRemove as Agilent.SA.MAC.ArrayManagerObserver).Updated -= OnUpdated;
                    _observers.Remove(parentToRemove);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }
        /// <summary>
        /// Gets a type-safe ArrayManager cast from Array 
        /// </summary>
        /// <returns>Type-safe array manager</returns>
        public ArrayManager<T> GetArrayManager<T>()
        {
            // This design is to enable ConnectArrayManagers() with provider or observer.
            if (_activeParent != null)
            {
                // Exact type match, so a subclass of either type reaches the throw below. The
                // lookup recurses through parent observers until it reaches a provider or a local
                // manager.
                if (_activeParent.GetType() == typeof(ArrayManagerProvider))
                {
                    return (_activeParent as ArrayManagerProvider).GetArrayManager<T>();
                }
                if (_activeParent.GetType() == typeof(ArrayManagerObserver))
                {
                    return (_activeParent as ArrayManagerObserver).GetArrayManager<T>();
                }
                throw new InvalidOperationException("ArrayManagerObserver.GetArrayManager<T>(): _activeParent's type(" + _activeParent.GetType().ToString() + ") is not supported.");
            }

            // This design is to enable SetArrayManager() in case of cable-disconnected.
            ArrayManager<T> arrMan = null;
            // Local managers serve only float and double.
            if (typeof(T) == typeof(float))
            {
                arrMan = _localArrManFloatWhenDisconnected as ArrayManager<T>;
            }
            else if (typeof(T) == typeof(double))
            {
                arrMan = _localArrManDoubleWhenDisconnected as ArrayManager<T>;
            }
            else
            {
                throw new ArgumentException("ArrayManagerObserver.GetArrayManager<T>(): Type(" + typeof(T).ToString() + ") is not supported.");
            }

            return arrMan;
        }
        /// <summary>
        /// The current ArrayManager update type
        /// </summary>
        public ArrayManagerUpdateType CurrentUpdateType
        {
            get
            {
                if (_activeParent != null)
                {
                    if (_activeParent.GetType() == typeof(ArrayManagerProvider))
                    {
                        return (_activeParent as ArrayManagerProvider).CurrentUpdateType;
                    }
                    if (_activeParent.GetType() == typeof(ArrayManagerObserver))
                    {
                        return (_activeParent as ArrayManagerObserver).CurrentUpdateType;
                    }
                    throw new InvalidOperationException("ArrayManagerObserver.CurrentUpdateType{get}: _activeParent's type(" + _activeParent.GetType().ToString() + ") is not supported.");
                }
                return _localUpdateType;
            }
        }
        #endregion Supports INotify.

        #region Supports disconnected instrument. (for MAA writing and QA setting window, for example.)

        /// <summary>
        /// Sets the ArrayManager to this ArrayManagerObserver.
        /// This method supports the feature of writing tests of MAA (making instrument assembly)
        /// and QA-setting window where no instrument is connected.
        /// If the instrument is connected, this method does nothing without warning message.
        /// Cannot use this method with Add*ArrayManagerProvider()/Set*ArrayManagerObserver() within
        /// the same ArrayManagerObserver instance.
        /// </summary>
        /// <param name="localArrManWhenDisconnected">A locally-made local ArrayManager (Either <float> or <double> is OK)</param>
        public void SetArrayManager<T>(ArrayManager<T> localArrManWhenDisconnected)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }

            _rwLock.AcquireWriterLock(-1);
            try
            {
                // A local manager can only be set on an observer with no parent. The check also
                // covers a parent still held in _activeParent.
                if (_providers.Count > 0 || _observers.Count > 0 || _activeParent != null)
                {
                    Agilent.SA.Utils.AssertUtil.DebugAssert(
                        "ArrayManagerObserver.SetArrayManager<T>()",
                        false,
                        "You cannot set a local ArrayManager because this ArrayManagerObserver already subscribes to parent provider(s) and/or observer(s).");
                    return;
                }
                if (typeof(T) == typeof(float))
                {
                    ArrayManager<float> arrMan = localArrManWhenDisconnected as ArrayManager<float>;
                    // Setting the same instance again is accepted and changes nothing; a different
                    // one is refused. A null argument leaves the field null when none was set.
                    if (_localArrManFloatWhenDisconnected != null && arrMan != _localArrManFloatWhenDisconnected)
                    {
                        Agilent.SA.Utils.AssertUtil.DebugAssert(
                            "ArrayManagerObserver.SetArrayManager<float>()",
                            false,
                            "This observer already has its local ArrayManage<float>. Replacing it is not supported.");
                        return;
                    }
                    _localArrManFloatWhenDisconnected = arrMan;
                }
                else if (typeof(T) == typeof(double))
                {
                    ArrayManager<double> arrMan = localArrManWhenDisconnected as ArrayManager<double>;
                    if (_localArrManDoubleWhenDisconnected != null && arrMan != _localArrManDoubleWhenDisconnected)
                    {
                        Agilent.SA.Utils.AssertUtil.DebugAssert(
                            "ArrayManagerObserver.SetArrayManager<double>()",
                            false,
                            "This observer already has its local ArrayManager<double>. Replacing it is not supported.");
                        return;
                    }
                    _localArrManDoubleWhenDisconnected = arrMan;
                }
                else
                {
                    throw new ArgumentException("ArrayManagerObserver.SetArrayManager<T>(): Type(" + typeof(T).ToString() + ") is not supported.");
                }
                // The next line is just in case. Both _localArrManFloatWhenDisconnected and _localArrManDoubleWhenDisconnected
                // should be null or neither...
                if (_localArrManFloatWhenDisconnected != null && _localArrManDoubleWhenDisconnected != null)
                {
                    // We just set local ArrayManagers. The currently-connected observers will need them immediately.
                    if (Updated != null) Updated(this, EventArgs.Empty);
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }
        }

        #endregion Supports disconnected instrument. (for MAA writing and QA setting window, for example.)

        /// <summary>
        /// Tell all observers to allocate memory.  We are going to begin using in a new mode.
        /// </summary>
        /// <exception cref="InvalidOperationException">Thrown when LocalUpdateType was not
        /// recognized</exception>
        public void RaiseAllocateArraySegmentsEvent()
        {
            // Active is set before Updated because each subscribed observer's OnUpdated reads this
            // Active to choose between allocating and freeing.
            Active = true;
            // May not raise AllocateArraySegments event because the CurrentUpdateType is not set yet.
            // We need to propagate notification upstream anyway in any case.
            if (Updated != null) Updated(this, EventArgs.Empty);

            // Let us get the right ArrayManager.
            switch (CurrentUpdateType)
            {
                // AllocateArraySegments is the only accepted update type; any other throws. Its
                // subscribers are told only when both float and double managers are available.
                case ArrayManagerUpdateType.AllocateArraySegments:
                    if (GetArrayManager<float>() != null && GetArrayManager<double>() != null)
                    if (AllocateArraySegments != null) AllocateArraySegments(this, EventArgs.Empty);
                    break;
                default:
                    throw new InvalidOperationException("ArrayManagerObserver.RaiseAllocateArraySegmentsEvent(): CurrentUpdateType" +
                        "(" + CurrentUpdateType.ToString() + ") is unknown.");
            }
        }
        /// <summary>
        /// Take the array memory back
        /// </summary>
        private void RaiseFreeSegmentMemory()
        {
            // Cleared before Updated so subscribed observers see this observer as inactive and
            // free their own segments.
            Active = false;
            // May not raise AllocateArraySegments event because the CurrentUpdateType is not set yet.
            // We need to propagate notification upstream anyway in any case.
            if (Updated != null) Updated(this, EventArgs.Empty);

            // Let us get the right ArrayManager. It doesn't take more time, because they will be reallocated soon.
            // But, in case of having it at release build, we need to detect it.
            ArrayManager<float> arrManFloat = GetArrayManager<float>();
            if (arrManFloat != null)
            {
                arrManFloat.ClearSegments(arrManFloat.Segments, 1); // ASSERT in Debug build in built-in function when given 0 index.
            }
            ArrayManager<double> arrManDouble = GetArrayManager<double>();
            if (arrManDouble != null)
            {
                arrManDouble.ClearSegments(arrManDouble.Segments, 1); // ASSERT in Debug build in built-in function when given 0 index.
            }
        }
        /// <summary>
        /// Important to have proper query state ON/OFF before every AQ and Postprocess-aquire(Getting averaged data from memory )
        /// This flag shows which
        /// </summary>
        public bool Active { get; private set; }

        /// <summary>
        /// Raised to child observers subscribed through AddParentArrayManagerObserver. It fires on
        /// activation, on deactivation, and when SetArrayManager has set both local managers.
        /// </summary>
        internal event EventHandler Updated;

		/// <summary>
		/// Event raised when observed provider has allocated new array memory
		/// </summary>
        public event EventHandler AllocateArraySegments;

        /// <summary>
        /// Handle our "Observee" (the provider/observer)'s Updated event.
        /// </summary>
        /// <param name="sender">The object sending the event</param>
        /// <param name="args">Unused arguments</param>
        /// <exception cref="ArgumentException">Thrown when sender is not a recognized type.</exception>
        private void OnUpdated(object sender, EventArgs args)
        {
            if (_disposed)
            {
                throw new ObjectDisposedException("ArrayManagerObserver");
            }
            _rwLock.AcquireWriterLock(-1);
            bool isParentActive = false;
            try
            {
                // The sender becomes the active parent only if it is in _observers or _providers,
                // with observers checked first. Otherwise _activeParent stays null and
                // ArgumentException is thrown, leaving no parent.
                _activeParent = null;
                Agilent.SA.MAC.ArrayManagerObserver observer = sender as Agilent.SA.MAC.ArrayManagerObserver;
                if (observer != null &&
                    _observers.Contains(observer))
                {
                    _activeParent = observer;
                    isParentActive = observer.Active;
                }
                else
                {
                    ArrayManagerProvider provider = sender as ArrayManagerProvider;
                    if (provider != null &&
                        _providers.Contains(provider))
                    {
                        _activeParent = provider;
                        isParentActive = provider.Active;
                    }
                }

                if (_activeParent == null)
                {
                    throw new ArgumentException(
                        "ArrayManagerObserver.OnUpdated(): Invalid sender(" + (sender == null ? "null" : sender.GetType().ToString()) + "). It was not recognized as a parent.");
                }
            }
            finally
            {
                _rwLock.ReleaseWriterLock();
            }

            // isParentActive was captured under the lock, and the events are raised after
            // releasing it. A parent that became inactive makes this observer free its segments
            // and notify its own subscribers.
            if (isParentActive)
            {
                RaiseAllocateArraySegmentsEvent();
            }
            else
            {
                RaiseFreeSegmentMemory();
            }
        }
	}
}
