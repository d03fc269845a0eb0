using System;

namespace Agilent.SA.MAC
{
    ///<PreliminaryCheck val="CC" />
    ///<DefineConfig val="MacSubsystem/ArrayManagerObserver" />
    /// <summary>
    /// Interface defining the notify updated object for MD1
    /// </summary>
    /// <remarks>
    /// To allow UIMeasurementApplication to be de-coupled from other software componenents this
    /// interface is provided to Observe Updated.  The Updated event means a change has occured within the Visa Models.
    /// In software engineering this is commonly know as a push model.  In the UIMAC the
    /// measurement is notifiy as to when an update occurs within the instrument.  This is useful 
    /// for UI measurements in which an update maybe required.
    /// </remarks>
    public interface INotifyUpdated
    {
        /// <summary>
        /// Used when an update to the instrument has occured.
        /// </summary>
        event EventHandler Updated;
    }
}
