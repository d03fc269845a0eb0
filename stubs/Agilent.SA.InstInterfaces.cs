// Stand-in for the maker's Agilent.SA.InstInterfaces assembly: the instrument's service registry and static resets,
// its event-log notifier, diag-stats service and interval timers, the measurement parameter dictionary, the physics
// request factories, the physics message logger and the save/recall folders. The instrument (a test, the example)
// registers the services with RegisterService and runs the static resets with ResetAll.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using Agilent.Physics;

namespace Agilent.SA.InstInterfaces
{
    public static class InstrumentServiceProvider
    {
        private static readonly Dictionary<Type, object> s_services = new Dictionary<Type, object>();

        public static void RegisterService<T>(T service)
        {
            lock (s_services)
            {
                s_services[typeof(T)] = service;
            }
        }

        public static T GetService<T>() where T : class
        {
            lock (s_services)
            {
                object service;
                return s_services.TryGetValue(typeof(T), out service) ? (T)service : null;
            }
        }
    }

    public delegate void StaticResetDelegate();

    public static class StaticResetHandler
    {
        private static readonly Dictionary<Type, StaticResetDelegate> s_resets = new Dictionary<Type, StaticResetDelegate>();

        public static void Register(Type owner, StaticResetDelegate reset)
        {
            lock (s_resets)
            {
                s_resets[owner] = reset;
            }
        }

        /// <summary>
        /// The instrument's static reset: runs every registered reset.
        /// </summary>
        public static void ResetAll()
        {
            List<StaticResetDelegate> resets;
            lock (s_resets)
            {
                resets = new List<StaticResetDelegate>(s_resets.Values);
            }
            foreach (StaticResetDelegate reset in resets)
            {
                reset();
            }
        }
    }

    public enum BebopState { Measure, Setup, Idle }

    public interface IInstrumentEventNotifier
    {
        bool IsRecording { get; }

        void SendUserInformation(string name, Dictionary<string, object> data);

        void SendBebopInformation(string name, Dictionary<string, object> info, BebopState state, string comment);
    }

    public class EventLogBlock
    {
        public string Name;
        public Dictionary<string, object> Data;
        public BebopState? State;
    }

    /// <summary>
    /// The instrument's event log: records each block it is sent while recording is on.
    /// </summary>
    public class InstrumentEventNotifier : IInstrumentEventNotifier
    {
        public bool IsRecording { get; set; }

        public List<EventLogBlock> Blocks { get; } = new List<EventLogBlock>();

        public void SendUserInformation(string name, Dictionary<string, object> data)
        {
            Record(name, data, null);
        }

        public void SendBebopInformation(string name, Dictionary<string, object> info, BebopState state, string comment)
        {
            Record(name, info, state);
        }

        private void Record(string name, Dictionary<string, object> data, BebopState? state)
        {
            if (IsRecording)
            {
                Blocks.Add(new EventLogBlock { Name = name, Data = new Dictionary<string, object>(data), State = state });
            }
        }
    }

    public enum DiagRuntimeCategory { MEASURE, MAC }

    public interface IDiagRuntimeData
    {
        TraceSwitch DebugSwitch { get; }

        void AddCodeMarkerIf(bool condition, DiagRuntimeCategory category, string context, string comment);

        void AddCodeMarkerIf(TraceLevel level, DiagRuntimeCategory category, string context, string comment = null);

        void AddInterval(DiagRuntimeCategory category, string context, TimeSpan elapsed, string info);
    }

    /// <summary>
    /// The instrument's diag-stats service: records code markers when their condition holds, and every interval reported.
    /// </summary>
    public class DiagRuntimeData : IDiagRuntimeData
    {
        public TraceSwitch DebugSwitch { get; } = new TraceSwitch("DiagRuntimeData", "Diag stats");

        public List<string> Markers { get; } = new List<string>();

        public List<string> Intervals { get; } = new List<string>();

        public void AddCodeMarkerIf(bool condition, DiagRuntimeCategory category, string context, string comment)
        {
            if (condition)
            {
                lock (Markers)
                {
                    Markers.Add(string.Format("{0} {1}: {2}", category, context, comment));
                }
            }
        }

        public void AddCodeMarkerIf(TraceLevel level, DiagRuntimeCategory category, string context, string comment = null)
        {
            AddCodeMarkerIf(level != TraceLevel.Off && DebugSwitch.Level >= level, category, context, comment);
        }

        public void AddInterval(DiagRuntimeCategory category, string context, TimeSpan elapsed, string info)
        {
            lock (Intervals)
            {
                Intervals.Add(string.Format("{0} {1}: {2} ms {3}", category, context, elapsed.TotalMilliseconds, info));
            }
        }
    }

    /// <summary>
    /// Times from its construction; Stop reports the context, the elapsed time and the info to the diag-stats service, once.
    /// </summary>
    public class DiagRuntimeIntervalTimer
    {
        private readonly Stopwatch m_watch = Stopwatch.StartNew();
        private readonly string m_context;
        private readonly DiagRuntimeCategory m_category;
        private readonly string m_info;
        internal bool m_done;

        public DiagRuntimeIntervalTimer(string context, DiagRuntimeCategory category, TraceLevel level, string info)
        {
            m_context = context;
            m_category = category;
            m_info = info;
        }

        public void Stop(TraceLevel level, string info)
        {
            if (m_done)
                return;
            m_done = true;
            IDiagRuntimeData service = InstrumentServiceProvider.GetService<IDiagRuntimeData>();
            if (service != null)
            {
                service.AddInterval(m_category, m_context, m_watch.Elapsed, string.IsNullOrEmpty(info) ? m_info : info);
            }
        }
    }

    public class TrackedDiagRuntimeIntervalTimer : DiagRuntimeIntervalTimer
    {
        public TrackedDiagRuntimeIntervalTimer(string context, DiagRuntimeCategory category, TraceLevel level, string info)
            : base(context, category, level, info)
        {
        }

        /// <summary>
        /// Drops a running timer: it never reports.
        /// </summary>
        public static void Remove(DiagRuntimeIntervalTimer timer)
        {
            timer.m_done = true;
        }
    }

    /// <summary>
    /// A measurement's parameters, handed in by the measurement.
    /// </summary>
    public interface IDataDictionary
    {
        bool Contains(string key);

        T SafeGet<T>(string key);

        T SafeGetValue<T>(string key);
    }

    public interface IPhysicsRequestFactories
    {
        object SAPhysicsRequestFactory { get; }
    }

    public class PhysicsRequestFactories : IPhysicsRequestFactories
    {
        public object SAPhysicsRequestFactory { get; } = new PhysicsRequestFactory();
    }

    public static class MessageLogger
    {
        /// <summary>
        /// A line per physics message in the context; each line is also entered in errorsAndWarnings, when given,
        /// under the key firstKey + its index.
        /// </summary>
        public static string ReportPhysicsErrorInfo(PhysicsInformation[] infos, string context, Hashtable errorsAndWarnings,
            int firstKey, DiagRuntimeCategory category, int depth)
        {
            StringBuilder report = new StringBuilder();
            for (int i = 0; i < infos.Length; i++)
            {
                string line = string.Format("{0} {1}: {2}", category, context, infos[i].Message);
                if (errorsAndWarnings != null)
                {
                    errorsAndWarnings[firstKey + i] = line;
                }
                report.AppendLine(line);
            }
            return report.ToString();
        }
    }

    public static class SaveRecallHelper
    {
        public static string GetPersonalFolder(Environment.SpecialFolderOption option)
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal, option);
        }
    }
}
