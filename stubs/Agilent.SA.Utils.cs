// Stand-in for the maker's Agilent.SA.Utils assembly: trace switches, debug asserts that only trace,
// the simulated instrument's product family, and the platform database's half-duplex RFIO entry.
using System.Collections;
using System.Diagnostics;
using Keysight.SA.InstConfInterfaces;

namespace Agilent.SA.Utils
{
    public class DiagTraceSwitch : TraceSwitch
    {
        public DiagTraceSwitch(string displayName, string description) : base(displayName, description)
        {
        }
    }

    public static class AssertUtil
    {
        /// <summary>
        /// Traces the context and message when the condition is false; never throws.
        /// </summary>
        public static void DebugAssert(string context, bool condition, string message)
        {
            if (!condition)
            {
                Trace.WriteLine(message, context);
            }
        }
    }

    public static class LicenseUtil
    {
        /// <summary>
        /// Product family of the simulated instrument: a setting of this stand-in.
        /// </summary>
        public static ProductFamilyEnum InstrumentProductFamily { get; set; } = ProductFamilyEnum.MXA;
    }

    public static class IoUtils
    {
        /// <summary>
        /// The platform database's key that tells whether half-duplex RFIO ports are fitted.
        /// </summary>
        public const string HalfDuplexRFIOKey = "HalfDuplexRFIO";

        public static bool HalfDuplexRFIOAvailable(Hashtable platformDatabase)
        {
            return platformDatabase[HalfDuplexRFIOKey] is bool available && available;
        }
    }
}
