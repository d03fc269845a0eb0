using System;


namespace Agilent.SA.MAC
{
    ///<PreliminaryCheck val="CC" />
    /// <summary>
    /// Interface defining the public methods and properties
    /// for Measure Application Class
    /// </summary>
    ///<DefineConfig val="MacImplementation/Measurement" />
    public interface IMac
    {
        /// <summary>
        /// Event for computation complete
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Aborted event interface
        /// </summary>
        event EventHandler Aborted;

        /// <summary>
        /// Method to run the measurement.  This function can spin off an event for asynchronous
        /// applications or queue a command for serial applications.
        /// </summary>
        /// <remarks>This function should never error - registers an information string via AppLogger.Info</remarks>
        void Execute();
		

        /// <summary>
        /// Method to cancel the currently executing or pending measurement's execute.
        /// </summary>
        void Abort();
		
        /// <summary>
        /// method to setup the measurement - set defined parameters
        /// </summary>
        void Setup();
		
        /// <summary>
        /// Enabled getter and setter
        /// </summary>
        bool Enabled { get; set; }
		
    }
}
