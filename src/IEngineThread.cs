using System;


namespace Agilent.SA.MAC 
{  
    ///<PreliminaryCheck val="CC" />
    /// <summary>
    /// Interface defining the public methods and properties
    /// for EngineThread class for md1
    /// </summary>
    ///<DefineConfig val="MacImplementation/EngineThread" />
    ///<ImplementedByRecord val ="EngineThreadImpl"/>
    public interface IEngineThread
    {
        /// <summary>
        /// Set to true to use standard or false for agile.
        /// </summary>
        bool IsRemote { get; set; }

        /// <summary>
        /// Returns any exception(s) that have occurred on a remote object.
        /// </summary>
        Exception RemoteException { get; }
		
        /// <summary>
        /// Event used when engine thread needs to abort
        /// </summary>
        event EventHandler Aborted;

        /// <summary>
        /// Add the specified method.  This is for naming purposes only so that
        /// you can give a name to your method.
        /// </summary>
        /// <param name="e">Name of the method to add</param>
        /// <param name="del">The delegate to add</param>
        void AddMethod(string e, EngineThread.EventDelegate del);
		
        /// <summary>
        /// Add event for method to execute
        /// </summary>
        /// <param name="e">Name of the event for the method</param>
        /// <param name="del">Event for the delegate for the thread to call when it signals the event</param>
        void AddMethod(string e, EngineThread.EventDelegateWithArg del);

        /// <summary>
        /// Try to abort in a safe manner.
        /// </summary>
        /// <remarks>
        /// SafeAbort is offered as a safer way to abort the thread then Abort(). 
        /// The issue with the Abort() method is that the Abort() interrupts the thread. 
        /// This means the thread gets a ThreadInterruptException while it is running. 
        /// If the exception is handled the thread will probably just crash which means 
        /// the user is denied the ability to restart the thread. 
        /// 
        /// The standard solution to this problem is to abort the thread from within the thread itself. 
        /// 
        /// The other advantage to SafeAbort is that it will abort the pending method, not the 
        /// entire queue like the Abort() method does.
        /// 
        /// If the safe abort fails try aborting the entire queue (pending and queued).
        /// </remarks>
        void SafeAbort();
		
        /// <summary>
        /// Signal event in this engine thread object
        /// </summary>
        /// <param name="e">Name of event for desired method to fire</param>
        void SignalEvent(string e);

        /// <summary>
        /// Signal thread with an object
        /// </summary>
        /// <param name="e">Name of event for desired method to fire</param>
        /// <param name="arg">argument for method being called</param>
        void SignalEvent(string e, object arg);
		
        /// <summary>
        /// Create the NETThread
        /// </summary>
        void CreateThread();
		
        /// <summary>
        /// Delete the NETThread
        /// </summary>
        void DeleteThread();

        /// <summary>
        /// Dispose of the thread
        /// </summary>
        void Dispose();
    }
}
