using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Agilent.SA.InstInterfaces;


namespace Agilent.SA.MAC
{
    /// <summary>
    /// This is a wrapper class to wrap InstrumentEventLogger into IInstrumentEventLogger so that this can be replaced in easy in unit tests.
    /// </summary>
    public class InstrumentEventLoggerWrapper : IInstrumentEventLoggerWrapper
    {

        public bool IsRecording
        {
            get
            {
                // This forwards to the static logger so tests can substitute the wrapper.
                return InstrumentEventLogger.IsRecording;
            }
        }

        public void SendXRayInformation(string name, Dictionary<string, object> data)
        {
            InstrumentEventLogger.SendXRayInformation(name, data);
        }

        public void SendXRayBebopInformation(string name, Dictionary<string, object> info, BebopState state)
        {
            InstrumentEventLogger.SendXRayBebopInformation(name, info, state);
        }
    }


	/// <summary>
	/// Provide a way to send instrument information to the instrument event log using the XRay protocol.
	/// </summary>
	public class InstrumentEventLogger
	{
		/// <summary>
		/// Find if log xray information will be written to xray file
		/// </summary>
		/// <returns>True is there is a file for X-ray</returns>
		public static bool IsRecording
		{
			get
			{
				// The notifier service is assumed to be registered. A null result throws here,
				// unlike SpeedMarker, which checks for null.
				IInstrumentEventNotifier notifier = InstrumentServiceProvider.GetService<IInstrumentEventNotifier>();
				return notifier.IsRecording;
			}
		}

		/// <summary>
		/// Use the XRay client library to log key/value pairs
		///    starts named block
		///    writes xray data, formatted as below
		///    Block startup={STARTUP DURATION} comments={STARTUP COMMENTS}
		///    end named block
		/// </summary>
		/// <param name="name">The name of the XRay block.</param>
		/// <param name="data">A dictionary of the xray data that will be contained within a log block per xray instructions.</param>
		public static void SendXRayInformation(string name, Dictionary<string, object> data)
		{
			IInstrumentEventNotifier notifier = InstrumentServiceProvider.GetService<IInstrumentEventNotifier>();
			notifier.SendUserInformation(name, data);
		}

		///<summary>
		/// Use the Xray client library to log key/value pairs with a state for when it occurs in the Measure, Setup, Idle cycle
		///</summary>
		public static void SendXRayBebopInformation(string name, Dictionary<string, object> info, BebopState state)
		{
			IInstrumentEventNotifier notifier = InstrumentServiceProvider.GetService<IInstrumentEventNotifier>();
			notifier.SendBebopInformation(name, info, state, null);
		}

		/// <summary>
		/// send any object to xray, iterates over an object and dumps xray using all public members in Object
		/// </summary>
		/// <param name="objToDump">The object you want sent to XRay.</param>
		/// <param name="name">The name of the XRay block.</param>
		public static void SendObjToXRayIfLogging(object objToDump, string name)
		{
			// Returning early skips the reflection work whenever nothing is being recorded.
			if (!IsRecording)
				return;

			// Public properties only. An indexer property makes GetValue with a null index throw.
			PropertyInfo[] pis = objToDump.GetType().GetProperties();
			// Each getter runs twice, once for the null filter and once for ToString. Null-valued
			// properties are omitted, and every stored value is a string.
			Dictionary<string, object> dic = pis.Select(prop => new {prop, val = prop.GetValue(objToDump, null)})
			             .Where(a => a.val != null)
			             .Select(a => a.prop)
			             .ToDictionary<PropertyInfo, string, object>(prop => prop.Name, prop => prop.GetValue(objToDump, null).ToString());
			SendXRayInformation(name, dic);
		}
	}
}
