/*
 * Gives MAC code a wrapping ID counter, two helpers that report physics errors through
 * MessageLogger under the MEASURE category, and a shared trace switch.
 */
using System.Collections;
using System.Diagnostics;
using Agilent.Physics;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

namespace Agilent.SA.MAC
{
	public class Diagnostics
	{
		private static object m_lockState = new object();
		private static int m_nextID = 0;

		/// <summary>
		/// Returns the current value, then advances it under a lock; after int.MaxValue is handed
		/// out, the next ID is 0.
		/// </summary>
		public static int NextID
		{
			get
			{
				lock (m_lockState)
				{
					int id = m_nextID;

					if (m_nextID == int.MaxValue)
					{
						m_nextID = 0;
					}
					else
					{
						m_nextID++;
					}

					return id;
				}
			}
		}

		public static string ReportPhysicsErrors(PhysicsInformation[] resultInformation, string context)
		{
			return MessageLogger.ReportPhysicsErrorInfo(resultInformation,
				context,
				null,
				0,
				InstInterfaces.DiagRuntimeCategory.MEASURE,
				1);
		}

		public static string ReportPhysicsErrors(PhysicsInformation[] resultInformation, string context, Hashtable errorsAndWarnings)
		{
			// Differs from the overload above only in passing the caller's table and 1000 where
			// that one passes null and 0.
			return MessageLogger.ReportPhysicsErrorInfo(resultInformation,
				context,
				errorsAndWarnings,
				1000,
				InstInterfaces.DiagRuntimeCategory.MEASURE,
				1);
		}

		public static TraceSwitch TraceSwitch = new DiagTraceSwitch("Mac", "Measurement Algorithm Components");	// tracing switches
	}
}
