using System;
using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArrayManagerObserver class for md1
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    ///<ImplementedByRecord val ="ArrayManagerObserverImpl"/>
    ///<DefineConfig val="MacImplementation/Default" />
    public interface IArrayManagerObserver
    {
        /// <summary>
        /// Method to add a parent ArrayManager provider so that Allocate event knows to come from where
        /// without parent, Allocate event comes from base ArrayManager
        /// </summary>
        /// <param name="parentArrManProvider">ArrayManager provider for parent</param>
        void AddParentArrayManagerProvider(INotifyUpdated parentArrManProvider);

        /// <summary>
        /// Event for when Manager(s) change their segments.
        /// </summary>
        event EventHandler AllocateArraySegments;

        /// <summary>
        /// True if this is the leaf parent (can have multiple) that we hang our allocate segment event from that should be active in case AllocateArraySegments happens
        /// If no leaf parent, then the top manager should be active, and if no managers at all, can still registed and process AllocateArraySegments event
        /// Only one can be active, last one added is the active one
        /// </summary>
        bool Active { get; }
    }

    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArrayManagerObserver class 
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    ///<ImplementedByRecord val ="ArrayManagerObserverImpl"/>
    ///<DefineConfig val="MacSubsystem/ArrayManagerObserver" />
    public interface IArrayManagerObserverImpl : IArrayManager, IArrayManagerObserver, IDisposable
    {
        /// <summary>
        /// Tells where we are in the update process so arrays can tell what to do
        /// </summary>
        ArrayManagerUpdateType CurrentUpdateType { get; }

        /// <summary>
        /// Allocate Segment in all ArrayManager level
        /// </summary>
        /// <typeparam name="T">Type of ArraySegment/ArrayManager</typeparam>
        ///<PostSubstitution ObjRef="Segment.Allocate[GT](segmentToAllocateՓ,CountՓ)" />
        ///<TemplateReplacement find="T" replace="{$GT}" />
        ///<TemplateReplacement find="maxLength" replace="{$Count}" />
        ArraySegmentEx<T> AllocSegment<T>(ArraySegmentEx<T> segmentToAllocate, int maxLength);


        /// <summary>
        /// Method to remove a parent ArrayManager provider from the list
        /// </summary>
        /// <param name="providerToRemove">ArrayManager provoder for parent object to be removed</param>
        void RemoveParentArrayManagerProvider(INotifyUpdated providerToRemove);

        /// <summary>
        /// Method to remove a parent ArrayManager observer from the list
        /// </summary>
        /// <param name="parentToRemove">ArrayManager observer of the parent object to be removed</param>
        void RemoveParentArrayManagerObserver(IArrayManagerObserver parentToRemove);

        /// <summary>
        /// Method to  get the ArrayManager
        /// </summary>
        /// <typeparam name="T">Type of ArrayManager</typeparam>
        ///<PostSubstitution ObjRef="Managers[typeof(GT").Value as ArrayManager{GT}" />
        ///<TemplateReplacement find="T" replace="{$GT}" />
        ArrayManager<T> GetArrayManager<T>();
        
        /// <summary>
        /// Method to set the ArrayManager in the current observer - Used when node is disconnected and becomes the base ArrayManager
        /// </summary>
        /// <typeparam name="T">Template parameter</typeparam>
        /// <param name="localArrManWhenDisconnected">new array manager</param>
        ///<PostSubstitution ObjRef="Managers[typeof(GT)] =Managers[typeof(GT)] as ArrayManager{GT}" />
        ///<TemplateReplacement find="T" replace="{$GT}" />
        void SetArrayManager<T>(ArrayManager<T> localArrManWhenDisconnected);

        /// <summary>
        /// Raise AllocateArraySegments event
        /// </summary>
        void RaiseAllocateArraySegmentsEvent();

        /// <summary>
        /// Allocate Segment in all ArrayManager level
        /// </summary>
        /// <typeparam name="T">Type of ArraySegment/ArrayManager</typeparam>
        /// <param name="segmentWrapperToAllocate">segment wrapper we want to allocate</param>
        /// <param name="maxLength">size of segment to allocate</param>
        /// <returns>allocated segment as an ISegmentEx</returns>
        IArraySegmentExWrapper<T> AllocSegment<T>(IArraySegmentExWrapper<T> segmentWrapperToAllocate, int maxLength);


    }

    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArrayManager class 
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    ///<ImplementedByRecord val ="ArrayManagerObserverImpl"/>
    ///<DefineConfig val="MacSubsystem/ArrayManager" />
    public interface IArrayManager
    {
        /// <summary>
        /// Method to add a parent ArrayManager Observer so that Allocate event can dispose of unused segments
        /// </summary>
        /// <param name="parentToAdd"> the parent observer to add to our parent list</param>
        void AddParentArrayManagerObserver(IArrayManagerObserver parentToAdd);
    }


}
