using System;

namespace Agilent.SA.MAC
{
    ///<PreliminaryCheck val="CC" />
	///<DefineConfig val="MacImplementation/Observer" />
    /// <summary>
    /// IDataSubject is simple interface that allows the user to add another listener(IDataObject object), so that 
    /// when the subject calls Notify, the listeners can be notified of a change.
    /// </summary>
    public interface IDataSubject
    {
        /// <summary>
        /// Changed event that listeners can Register() for, so they can be notified when a Notify() is called.
        /// </summary>
        event EventHandler Changed;

		/// <summary>
		/// The Notify() method is used to notify registered listeners of a data change event.
		/// </summary>
		/// <param name="arg">Change infor based on EventArgs (Prism passes EventArgsEx)</param>
		void Notify(EventArgs arg);

    }
}
