using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using Agilent.SA.InstInterfaces;
using Agilent.SA.Utils;

namespace Agilent.SA.MAC
{
	/// <summary>
	/// Helper methods to log scpi command diag stats/speed markers.  
	/// </summary>
	public static class ScpiDiagLogger
	{
		/// <summary>
		/// TraceInfo on this switch gates interval timing in SegmentStart/SegmentStop. TraceVerbose
		/// gates the code markers written by Mark.
		/// </summary>
		public static TraceSwitch StatsDebugSwitch = new Agilent.SA.Utils.DiagTraceSwitch("MacStatistics", "MAC DIAG:STATs logging");
		/// <summary>
		/// Keys are context strings from MakeContextString, so each context has at most one open
		/// timer.
		/// </summary>
		static Dictionary<string, DiagRuntimeIntervalTimer> m_intervalTimerTable = new Dictionary<string, DiagRuntimeIntervalTimer>(); // usage must be synched around this instance

		#region Speed marker helpers

		/// <summary>
		/// Resolved lazily by AnythingEnabled and cleared by StaticReset, so a null here means the
		/// service is looked up again on the next call.
		/// </summary>
		static CodeTimer.Timer m_codeTimerService = null;
		#endregion

		static IDiagRuntimeData m_diagStats = null;
		
		static ScpiDiagLogger()
		{
			// StaticReset is registered here; it only nulls the cached services, so open timers in
			// m_intervalTimerTable are kept.
			Agilent.SA.InstInterfaces.StaticResetHandler.Register(typeof(ScpiDiagLogger), StaticReset);
		}

		private static void StaticReset()
		{
			m_diagStats = null;
			m_codeTimerService = null;
		}

		#region Speed marker targeted methods
		#region Segment method overloads
		/// <summary>
		/// Starts and records timing for a operation segment, optionally with user-provided parameters and speed marker description.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName starting..."
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		public static void SegmentStart(INamedComponent component, string codeSegmentName)
		{
			// The enable check comes first in every public overload, so a disabled logger never
			// builds the context string.
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStart(context, String.Empty, null);
		}

		/// <summary>
		/// Starts and records timing for a operation segment, optionally with user-provided parameters and speed marker description.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName starting..."
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="diagRtDataParamInfo">Optional parameter that will be logged to as part of the diag timing MARKER, useful for segments with variable workloads</param>
		public static void SegmentStart(INamedComponent component, string codeSegmentName, string diagRtDataParamInfo)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStart(context, diagRtDataParamInfo, null);
		}

		/// <summary>
		/// Starts and records timing for a operation segment, optionally with user-provided parameters and speed marker description.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName starting..."
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="diagRtDataParamInfo">Optional parameter that will be logged to as part of the diag timing MARKER, useful for segments with variable workloads</param> 
		/// <param name="speedMarkerInfo">Custom speed marker description; overrides default generate speed marker naming convention</param>
		public static void SegmentStart(INamedComponent component, string codeSegmentName, string diagRtDataParamInfo, string speedMarkerInfo)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStart(context, diagRtDataParamInfo, speedMarkerInfo);
		}
		#endregion

		/// <summary>
		/// The speed marker and the interval timer are independent: each runs only when its own
		/// switch is on. Exceptions are swallowed, so a logging failure never reaches the caller.
		/// </summary>
		private static void SegmentStart(string diagRtDataContext, string diagRtDataParamInfo, string speedMarkerInfo)
		{
			try
			{
				if ((m_codeTimerService != null) && (m_codeTimerService.SpeedMarkerEnable))
				{
					if (String.IsNullOrEmpty(speedMarkerInfo))
						speedMarkerInfo = diagRtDataContext + " starting...";
					m_codeTimerService.Mark(speedMarkerInfo);
				}
				lock (m_intervalTimerTable)
				{
					// With TraceInfo off, timers left over from when it was on are untracked and
					// dropped, and this call starts none.
					if ((StatsDebugSwitch.TraceInfo == false) && (m_intervalTimerTable.Count > 0))
					{
						foreach (DiagRuntimeIntervalTimer timer in m_intervalTimerTable.Values)
							TrackedDiagRuntimeIntervalTimer.Remove(timer);
						m_intervalTimerTable.Clear();
						return;
					}

					TrackedDiagRuntimeIntervalTimer localTimer = new TrackedDiagRuntimeIntervalTimer(diagRtDataContext, DiagRuntimeCategory.MAC, TraceLevel.Verbose, diagRtDataParamInfo);
					// Restarting an open key removes the earlier timer from tracking without
					// stopping it, so only the latest start is measured.
					if (m_intervalTimerTable.ContainsKey(diagRtDataContext))
					{
						TrackedDiagRuntimeIntervalTimer.Remove(m_intervalTimerTable[diagRtDataContext]);
						m_intervalTimerTable[diagRtDataContext] = localTimer;
					}
					else
						m_intervalTimerTable.Add(diagRtDataContext, localTimer);
				}
			}
			catch (Exception) { }
		}

		#region Segment method overloads
		/// <summary>
		/// Complements method SegmentStart for recording operation segment stop timing information.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName done"
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		public static void SegmentStop(INamedComponent component, string codeSegmentName)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStop(context, String.Empty, null);
		}

		/// <summary>
		/// Complements method SegmentStart for recording operation segment stop timing information.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName done"
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="diagRtDataParamInfo">Optional parameter that will be logged to as part of the diag timing MARKER, useful for segments with variable workloads</param>
		public static void SegmentStop(INamedComponent component, string codeSegmentName, string diagRtDataParamInfo)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStop(context, diagRtDataParamInfo, null);
		}

		/// <summary>
		/// Complements method SegmentStart for recording operation segment stop timing information.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType: controllerInstance name - codeSegmentName done"
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="diagRtDataParamInfo">Optional parameter that will be logged to as part of the diag timing MARKER, useful for segments with variable workloads</param>
		/// <param name="speedMarkerInfo">Custom speed marker description; overrides default generated speed marker naming convention</param>
		public static void SegmentStop(INamedComponent component, string codeSegmentName, string diagRtDataParamInfo, string speedMarkerInfo)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			SegmentStop(context, diagRtDataParamInfo, speedMarkerInfo);
		}
		#endregion

		/// <summary>
		/// Exceptions are swallowed here as in SegmentStart.
		/// </summary>
		private static void SegmentStop(string diagRtDataContext, string diagRtDataParamInfo, string speedMarkerInfo)
		{
			try
			{
				if ((m_codeTimerService != null) && (m_codeTimerService.SpeedMarkerEnable))
				{
					if (String.IsNullOrEmpty(speedMarkerInfo))
						speedMarkerInfo = diagRtDataContext + " done";
					m_codeTimerService.Mark(speedMarkerInfo);
				}

				lock (m_intervalTimerTable)
				{
					// With TraceInfo off, every open timer is dropped and nothing is timed.
					if (StatsDebugSwitch.TraceInfo == false)
					{
						m_intervalTimerTable.Clear();
						return;
					}
						
					// A stop with no matching start, or a second stop, logs only the speed marker.
					if (m_intervalTimerTable.ContainsKey(diagRtDataContext) == false)
						return;
					DiagRuntimeIntervalTimer timer = m_intervalTimerTable[diagRtDataContext];
					// The key is freed before Stop runs, so a Stop that throws still lets the next
					// start of this key begin cleanly.
					m_intervalTimerTable.Remove(diagRtDataContext);
					timer.Stop(System.Diagnostics.TraceLevel.Info, diagRtDataParamInfo);
				}
			}
			catch (Exception) { } 
		}

		#region Marker method overloads
		/// <summary>
		/// Adds timing information mark comment in a currently active operation segment.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType:  controllerInstance name - codeSegmentName: markComment".  Note that if <paramref name="speedMarkerInfo"/> is available, it will be used to log the speed marker comments and not the default format.
		/// Use method SegmentStart and SegmentStop before using to bracket a group of marks.
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="markComment">Optional parameter for marker</param> 
		public static void Mark(INamedComponent component, string codeSegmentName, string markComment)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			Mark(context, markComment, null);
		}

		/// <summary>
		/// Adds timing information mark comment in a currently active operation segment.
		/// By default, each speed marker logged with this method would be of the format: "controllerName:: controllerType:  controllerInstance name - codeSegmentName: markComment".  Note that if <paramref name="speedMarkerInfo"/> is available, it will be used to log the speed marker comments and not the default format.
		/// Use method SegmentStart and SegmentStop before using to bracket a group of marks.
		/// </summary>
		/// <param name="component">Must be a valid MAC system singleton.</param>
		/// <param name="codeSegmentName">Controller-specific-unique name or key string to identify this segment in future calls to SegmentStart/SegmentStop</param>
		/// <param name="markComment">Optional parameter for marker</param> 
		/// <param name="speedMarkerInfo">Custom speed marker description; overrides default generated speed marker naming convention</param> 
		public static void Mark(INamedComponent component, string codeSegmentName, string markComment, string speedMarkerInfo)
		{
			if (AnythingEnabled == false)
				return;
			string context = MakeContextString(component, codeSegmentName);
			Mark(context, markComment, speedMarkerInfo);
		}
		#endregion

		/// <summary>
		/// This reads no timer table, so marks are logged even when no segment is open for this
		/// context.
		/// </summary>
		private static void Mark(string diagRtDataContext, string markComment, string speedMarkerInfo)
		{
			try
			{
				if ((m_codeTimerService != null) && (m_codeTimerService.SpeedMarkerEnable))
				{
					if (String.IsNullOrEmpty(speedMarkerInfo))
						speedMarkerInfo = diagRtDataContext + " " + markComment;
					m_codeTimerService.Mark(speedMarkerInfo);
				}

				// A code marker needs TraceVerbose both here and on the diag service's own switch,
				// which is passed as the condition below.
				if (StatsDebugSwitch.TraceVerbose == false)
					return;

				if (m_diagStats == null)
					return;

				// adds marker as "code markers" or add all stats 
				m_diagStats.AddCodeMarkerIf(m_diagStats.DebugSwitch.TraceVerbose, DiagRuntimeCategory.MAC, diagRtDataContext, markComment);
			}
			catch (Exception) { }
		}
		#endregion // Speed marker thread safe methods

		/// <summary>
		/// True when speed markers are on, or when StatsDebugSwitch.TraceInfo and the diag
		/// service's TraceInfo are both on. While a service is still null, every call retries the
		/// lookup, so a service registered later is picked up.
		/// </summary>
		private static bool AnythingEnabled
		{
			get
			{
				bool ret = false;
				if (m_codeTimerService == null)
				{
					m_codeTimerService = InstrumentServiceProvider.GetService<CodeTimer.Timer>();				
				}
				if (m_codeTimerService != null)
				{
					ret = m_codeTimerService.SpeedMarkerEnable;
				}

				if (m_diagStats == null)
				{
					m_diagStats = InstrumentServiceProvider.GetService<IDiagRuntimeData>();
				}		
				if ((ret == false) && (StatsDebugSwitch.TraceInfo) && (m_diagStats != null))
				{
					ret = (m_diagStats.DebugSwitch.TraceInfo != false);
				}
				return ret;
			}
		}

		/// <summary>
		/// Human-readable name string for system instance.
		/// </summary>
		/// <param name="codeSegmentName">Optional secondary parameter that will be appended to the contextInfoString if specified.</param>
		/// <returns>Return string if contextInfoString is valid, empty string otherwise</returns>
		private static string MakeContextString(INamedComponent component, string codeSegmentName)
		{
			// Format is "#ID:TypeName[:Name][ - segment]". Name is left out when it is empty or
			// equals the type name, so ID 3, type SweepController, name SweepController and
			// segment Acquire give "#3:SweepController - Acquire". Any exception, including a null
			// component, yields "", so all such calls share one key.
			string str = string.Empty;
			try
			{
				string componentType = component.GetType().Name;
				string name = component.Name;
				StringBuilder strBldr = new StringBuilder();
				strBldr.Append("#");
				strBldr.Append(component.ID);
				strBldr.Append(":");
				strBldr.Append(component.GetType().Name);
				if ((string.IsNullOrEmpty(name) == false) && (componentType.Equals(name) == false))
				{
					strBldr.Append(":");
					strBldr.Append(name);
				}
				if (string.IsNullOrEmpty(codeSegmentName) == false)
				{
					strBldr.Append(" - ");
					strBldr.Append(codeSegmentName);
				}
				str = strBldr.ToString();
			}
			catch (Exception)
			{ }
			return str;
		}

	}

	/// <summary>
	/// Engine thread. Access is thread safe.
	/// </summary>
	public class EngineThread : IDisposable, IEngineThread
	{
		/// <summary>
		/// Reserved event name. SignalEvent skips the registration check for it, and ThreadWork
		/// exits on it, so a method added under this name never runs.
		/// </summary>
		private const string DISPOSE = "Dispose";

		public delegate void EventDelegate();
		public delegate void EventDelegateWithArg(object arg);
		private Thread thread;
		private Queue eventQueue;
		private Hashtable methods;
		/// <summary>
		/// NotReady means no worker thread. Idle means the worker is waiting on an empty queue.
		/// Busy means it is running an event.
		/// </summary>
		private enum State { NotReady = 0, Idle, Busy };
		private struct EngineEvent
		{
			private readonly string method;
			private readonly object argument;
			public EngineEvent(string method, object argument)
			{
				this.method = method;
				this.argument = argument;
			}
			public string Method
			{
				get { return this.method; }
			}
			public object Argument
			{
				get { return this.argument; }
			}
		}
		private volatile State state;
		private string name;
		private bool disposed;

		// new methods for EngineThread
		private bool _isRemote;
		public bool IsRemote
		{
			get { return _isRemote; }
			set { _isRemote = value; }
		}
		private Exception _remoteException;
		public Exception RemoteException
		{
			get { return _remoteException; }
		}

		/// <summary>
		/// contructor
		/// </summary>
		/// <param name="n">The name of EngineThread</param>
		public EngineThread(string n)
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "EngineThread Constructor for " + n, "EngineThread");
			name = n;
			eventQueue = new Queue();
			// Synchronized because AddMethod can run on callers while the worker reads the table.
			// eventQueue is guarded by its own SyncRoot instead.
			methods = Hashtable.Synchronized(new Hashtable());
			state = State.NotReady;
		}

		/// <summary>
		/// This event is raised when the event listener is aborted.
		/// </summary>
		public event EventHandler Aborted;

		private object stateLock = new object();		// lock mutex for state

		/// <summary>
		/// Registers a method to be signaled by EngineThread.
		/// The method will be invoked by the engine thread as a result of calling SignalEvent(string).
		/// </summary>
		/// <param name="e">The method name to be signaled</param>
		/// <param name="del">The delegate to be invoked</param>
		public void AddMethod(string e, EventDelegate del)
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "AddMethod:" + e, "Thread:" + name);
			if (e == null || e.Length == 0)
			{
				throw new ArgumentException("Added Method must have the specific name", "e");
			}
			// Re-adding a name replaces its delegate. Events are resolved when dequeued, so
			// already queued events run the new delegate.
			methods[e] = del;
		}

		public void AddMethod(string e, EventDelegateWithArg del)
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "AddMethod:" + e, "Thread:" + name);
			if (e == null || e.Length == 0)
			{
				throw new ArgumentException("Added Method must have the specific name", "e");
			}
			methods[e] = del;
		}

		/// <summary>
		/// Safe abortion of Thread
		/// </summary>
		public void SafeAbort()
		{
			// Queued events are dropped first, so only an event that is already running can delay
			// Aborted.
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "SafeAbort", "Thread:" + name);
			lock (eventQueue.SyncRoot)
				eventQueue.Clear();
			lock (stateLock)
			{
				if (state == State.Busy)
				{
					Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "EngineThread.SafeAbort waits until current task ends");
					// Wait releases stateLock so the worker can take it and pulse once it goes
					// Idle.
					Monitor.Wait(stateLock, Timeout.Infinite, true);
				}
				if (Aborted != null)
					Aborted(this, null);
			}
		}

		/// <summary>
		/// Signals an event that has been registered.
		/// </summary>
		/// <param name="e">Method to be called</param>
		public void SignalEvent(string e)
		{
			SignalEvent(e, null);
		}
		/// <summary>
		/// Signals an event that has been registered.
		/// </summary>
		/// <param name="e">Method to be called</param>
		/// <param name="arg">Argument</param>
		public void SignalEvent(string e, object arg)
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "SignalEvent: " + e, "Thread:" + name);
			// Checks run on the calling thread, so a bad name throws here rather than on the
			// worker. A null arg suits either delegate type, but a non-null one needs
			// EventDelegateWithArg.
			if (e != DISPOSE)
			{
				if (!methods.Contains(e))
				{
					throw new ArgumentException("Specified Method is not added to EngineThread:" + name, e);
				}
				if (arg != null && methods[e].GetType() != typeof(EventDelegateWithArg))
				{
					throw new ArgumentException("Specified Method does not accept the argument:" + name, e);
				}
			}
			lock (stateLock)
			{
				// The worker starts on the first signal. A DISPOSE sent before any worker exists
				// is dropped.
				if (state == State.NotReady)
				{
					if (e == DISPOSE)
						return;
					CreateThread();
				}
			}
			lock (eventQueue.SyncRoot)
			{
				eventQueue.Enqueue(new EngineEvent(e, arg));
				// Wakes the worker if it is waiting on an empty queue.
				Monitor.Pulse(eventQueue.SyncRoot);
			}
		}

		/// <summary>
		/// Creates a thread. Called by SignalEvent() if necessary.
		/// </summary>
		public void CreateThread()
		{
			// Blocks until the worker first reaches Idle and pulses stateLock. The en-US culture
			// keeps formatting in handlers independent of the machine culture.
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "CreateThread", "Thread:" + name);
			lock (stateLock)
			{
				if (state == State.NotReady)
				{
					thread = new Thread(new ThreadStart(ThreadWork));
					thread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
					thread.Name = name;
					thread.Start();
					Monitor.Wait(stateLock, Timeout.Infinite, true);
				}
			}
		}

		/// <summary>
		/// Deletes the thread.
		/// </summary>
		public void DeleteThread()
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, "DeleteThread", "Thread:" + name);
			if (state != State.NotReady && thread != null)
			{
				// DISPOSE is queued behind pending events, so they run before Join returns.
				SignalEvent(DISPOSE);
				thread.Join();
				thread = null;
			}
			lock (stateLock)
			{
				if (state != State.NotReady)
				{
					state = State.NotReady;
				}
			}
		}

		/// <summary>
		/// Disposes the object and its thread.
		/// </summary>
		public void Dispose()
		{
			Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceInfo, DISPOSE, "Thread:" + name);
			if (disposed == false)
			{
				// Checked again under the lock so concurrent Dispose calls queue DISPOSE once. The
				// lock order is queue SyncRoot and then stateLock, as in ThreadWork; taking them
				// the other way round can deadlock.
				lock (eventQueue.SyncRoot)
				{
					if (disposed == false)
					{
						// Pending events are discarded; only one that is already running finishes
						// before Join.
						eventQueue.Clear();
						SignalEvent(DISPOSE);
						disposed = true;
					}
				}

                if (thread != null)
				{
					thread.Join();
				}
                thread = null;
			}
		}

		/// <summary>
		/// Pump messages to the wait queue
		/// </summary>
		private void ThreadWork()
		{
            // MAC EngineThread OPERATION SEGMENT PROFILING (diag/run-time stats version)
            IDiagRuntimeData diagService = InstrumentServiceProvider.GetService<IDiagRuntimeData>();
            if (diagService != null)
                diagService.AddCodeMarkerIf(TraceLevel.Verbose, DiagRuntimeCategory.MAC, "MAC.EngineThread.ThreadWork() '" + this.name + "' starting", "thread lives while engine is active");

			EngineEvent evnt = new EngineEvent("initial", null);
			try
			{
                // if remote - reset the _remoteExcptione before the while(true)
                if (IsRemote)
                    _remoteException = null;

				while (true)
				{
					lock (eventQueue.SyncRoot)
					{
						// Idle is set and pulsed only on an empty queue, which is what
						// CreateThread and SafeAbort wait for.
						if (eventQueue.Count == 0)
						{
							// Wake up a thread in Wait method when the eventQueue is empty
							lock (stateLock)
							{
								state = State.Idle;
								Monitor.Pulse(stateLock);
							}
							Monitor.Wait(eventQueue.SyncRoot, Timeout.Infinite, true);
							// Set after waking, outside stateLock.
							state = State.Busy;
						}
						// SafeAbort can clear the queue between a Pulse and this wake-up, so an
						// empty queue here is logged and skipped.
						if (eventQueue.Count > 0)
						{
							evnt = (EngineEvent)eventQueue.Dequeue();
						}
						else
						{
							Trace.WriteLineIf(Diagnostics.TraceSwitch.TraceError, "EngineThread: empty eventQueue is tried to deque" + name);
							continue;
						}
					}
					if (evnt.Method == DISPOSE)
						break;
					// The delegate is looked up by name only now, so it is whatever was registered
					// last.
					Type type = methods[evnt.Method].GetType();			
					if (type == typeof(EventDelegate))
					{
						EventDelegate del = (EventDelegate)methods[evnt.Method];
						del();
					}
					else if (type == typeof(EventDelegateWithArg))
					{
						EventDelegateWithArg dela = (EventDelegateWithArg)methods[evnt.Method];
						dela(evnt.Argument);
					}
					else
						throw new Exception("EngineThread.ThreadWork: Unsupported type of EventDelegate");
				}
			}
			catch (Exception e)
			{
				// while remote - socket connection issue has happened - abort the thread accordingly
				if (IsRemote && (e is System.Net.Sockets.SocketException || e is System.Runtime.Remoting.RemotingException))
				{
					// NotReady lets the next SignalEvent start a fresh worker. SafeAbort then runs
					// on this thread and raises Aborted without waiting, since state is no longer
					// Busy.
					state = State.NotReady;
					_remoteException = e;
					SafeAbort();
				}
				else if (e is ThreadAbortException)
				{
					state = State.NotReady;
					// ResetAbort stops the abort from being raised again at the end of the catch,
					// so the exit marker below is still written.
					Thread.ResetAbort();
				}
				else
					throw;
			}

            if (diagService != null)
                diagService.AddCodeMarkerIf(TraceLevel.Info, DiagRuntimeCategory.MAC, "MAC.EngineThread.ThreadWork() '" + this.name + "' exiting");
		}
	} // EngineThread



	public static class FileUtils
	{
		static public string GetPersonalFolder(Environment.SpecialFolderOption spclFolderOption = Environment.SpecialFolderOption.None)
		{
			return SaveRecallHelper.GetPersonalFolder(spclFolderOption);
		}
	}
}
