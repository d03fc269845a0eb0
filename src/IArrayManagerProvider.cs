using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for the arrayManager provider class for md1
    ///</summary>
    public interface IArrayManagerProvider
    {
        /// <summary>
        /// Method to set the float and double ArrayManagers of this provider
        /// </summary>
        /// <param name="newArrManFloat">float ArrayManager to be set</param>
        /// <param name="newArrManDouble">double ArrayManager to be set</param>
        void SetArrayManager(ArrayManager<float> newArrManFloat, ArrayManager<double> newArrManDouble);

        /// <summary>
        /// Raise AllocateArraySegments event
        /// </summary>
        void RaiseAllocateArraySegmentsEvent(bool clearExistingSegments);

        /// <summary>
        /// Raise FreeSegmentMemory event
        /// </summary>
        void RaiseFreeSegmentMemory();

        /// <summary>
        /// Tells where we are in the update process so arrays can tell what to do
        /// </summary>
        ArrayManagerUpdateType CurrentUpdateType { get; }

        /// <summary>
        /// User associated with this ArrayManager
        /// </summary>
        object User { get; set; }
        
        /// <summary>
        /// True if this is the active ArrayManagerProvider and raises events; false otherwise
        /// </summary>
        bool Active { get; }
    }

    /// <summary>
    /// Interface defining the public methods and properties
    /// for the ArrayManagerProvider class 
    ///</summary>
    public interface IArrayManagerProviderImpl : IArrayManagerProvider, INotifyUpdated
    {
    }
}
