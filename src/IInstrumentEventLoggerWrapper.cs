using System.Collections.Generic;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for the Instrument Event Logger Wrapper class for md1
    ///</summary>
    ///<DefineConfig val="MacSubsystem/InstrumentEventLogging" />
    public interface IInstrumentEventLoggerWrapper
    {
        /// <summary>
        /// Getter whether or not XRay Logging is enabled
        /// </summary>
        bool IsRecording { get; }

        /// <summary>
        /// Log a debug message or not
        /// </summary>
        /// <param name="name">Name for log message - like component - maybe API class name and object handle</param>
        /// <param name="data">Data parameters to send</param>
        ///<PreCondition val="this.IsRecording" />
        void SendXRayInformation(string name, Dictionary<string, object> data);

        /// <summary>
        /// Log a debug message or not
        /// </summary>
        /// <param name="name">Name for log message - like component - maybe API class name and object handle</param>
        /// <param name="info">Data to be logged</param>
        /// <param name="state">Bebop state to be logged</param>
        ///<PreCondition val="this.IsRecording" />
        void SendXRayBebopInformation(string name, Dictionary<string, object> info, BebopState state);
    }
}
