using Agilent.Common.MemoryManager;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Enumeration defining the ArrayManager update types for the MAC architecture model.
    /// Used as property in the delegate method in the measurement classes to set the ArrayManager when setting up the measurement.
    /// </summary>
    public enum ArrayManagerUpdateType
    {
        /// <summary>
        /// Don't change the array elements. Generally used when the lenght of the array has not changed.
        /// </summary>
        None,

        /// <summary>
        /// Allocate new array array elements using the specified ArrayManager. Generally used when the length of the array has changed.
        /// </summary>
        AllocateArraySegments
    };

    /// <summary>
    /// Interface defining the public methods and properties
    /// of the ampcor information used for power ranging
    /// </summary>
    public interface IAmpcorInfoForPowerRange
    {
        /// <summary>
        /// true if the ampcor is on (i.e. enabled)
        /// false otherwise
        /// </summary>
        bool On { get; }

        /// <summary>
        /// true if applied to port
        /// false otherwise
        /// </summary>
        bool AppliedToPort { get; }
    }
}
