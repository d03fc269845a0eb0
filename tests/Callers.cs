// The instrument's part and the caller's objects that MacUtilities is handed: the services registered with
// InstrumentServiceProvider, the measurement's variables and value objects, its named component, its parameters,
// and the current signal inputs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.Data;
using Keysight.SA.InstConfInterfaces;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agilent.SA.MAC.Tests
{
    /// <summary>
    /// Each test starts on a freshly reset instrument whose services are registered anew.
    /// </summary>
    public abstract class InstrumentTest
    {
        /// <summary>
        /// The constructor registers these three objects as the instrument's services, so a test
        /// can read the speed marks, diagnostic data and event log that the code under test
        /// produced.
        /// </summary>
        protected readonly CodeTimer.Timer SpeedMarkers = new CodeTimer.Timer();
        protected readonly DiagRuntimeData DiagStats = new DiagRuntimeData();
        protected readonly InstrumentEventNotifier EventLog = new InstrumentEventNotifier();

        /// <summary>
        /// The registrations and settings made here are static and shared by all tests, which is
        /// why the assembly turns off parallel test runs. Before each test the constructor
        /// registers fresh services, resets every static through StaticResetHandler, silences both
        /// trace switches and selects the MXA family.
        /// </summary>
        protected InstrumentTest()
        {
            InstrumentServiceProvider.RegisterService(SpeedMarkers);
            InstrumentServiceProvider.RegisterService<IDiagRuntimeData>(DiagStats);
            InstrumentServiceProvider.RegisterService<IInstrumentEventNotifier>(EventLog);
            InstrumentServiceProvider.RegisterService<IPhysicsRequestFactories>(new PhysicsRequestFactories());
            StaticResetHandler.ResetAll();
            ScpiDiagLogger.StatsDebugSwitch.Level = TraceLevel.Off;
            SAInputOutputPropertiesBase.m_TraceSwitch.Level = TraceLevel.Off;
            LicenseUtil.InstrumentProductFamily = ProductFamilyEnum.MXA;
        }

        /// <summary>
        /// Publishes a new settings object as the system's current input/output settings.
        /// </summary>
        protected static SAInputOutputProperties PublishSystem()
        {
            // After the constructor's reset no system settings are published, so a test that needs
            // current settings calls this and then edits the returned object.
            SAInputOutputProperties system = new SAInputOutputProperties("System");
            SAInputOutputCurrentProxy.SystemCurrentPropertyValues = system;
            return system;
        }
    }

    public class ValObject : IValObject
    {
        private object m_value;

        public ValObject(object key, object value)
        {
            Key = key;
            m_value = value;
        }

        public event GetValueHandler Getter;
        public event SetValueHandler Setter;
        public event EventHandler Changed;

        public object Key { get; }

        public object Value
        {
            // A Getter handler, when attached, replaces the stored value on every read.
            get { return Getter != null ? Getter() : m_value; }
            set
            {
                // A Setter handler transforms the incoming value, and its result is what gets
                // stored. Every set raises Changed, even when the value is unchanged.
                m_value = Setter != null ? Setter(value) : value;
                Notify(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Passes a change raised elsewhere on to this object's Changed listeners with the original
        /// arguments.
        /// </summary>
        public void ChangeCallback(object val, EventArgs args)
        {
            Notify(args);
        }

        public void Notify(EventArgs arg)
        {
            Changed?.Invoke(this, arg);
        }
    }

    public class Variables : Hashtable, IVariables
    {
        public event EventHandler Changed;

        public IValObject this[string key]
        {
            get { return (IValObject)base[key]; }
            set { base[key] = value; }
        }

        /// <summary>
        /// Wraps the value in a ValObject keyed by the same name. An existing key is left as it
        /// was, so a second Add with another value does nothing.
        /// </summary>
        public void Add(string key, object val)
        {
            if (!Contains(key))
                base.Add(key, new ValObject(key, val));
        }

        /// <summary>
        /// The table is this object itself and cannot be replaced.
        /// </summary>
        public Hashtable Table
        {
            get { return this; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The key is cast to string for the indexer, so it must be a string. A missing key, or a
        /// value of another type, gives default(T).
        /// </summary>
        public T SafeGetValue<T>(object key)
        {
            object value = this[(string)key]?.Value;
            return value is T ? (T)value : default(T);
        }

        public void Notify(EventArgs arg)
        {
            Changed?.Invoke(this, arg);
        }
    }

    public class Measurement : INamedComponent
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }

    public class Parameters : Dictionary<string, object>, IDataDictionary
    {
        public bool Contains(string key)
        {
            return ContainsKey(key);
        }

        /// <summary>
        /// Gives default(T) for a missing key or for a value of another boxed type: an int stored
        /// under a key and read as double returns 0.0.
        /// </summary>
        public T SafeGet<T>(string key)
        {
            object value;
            return TryGetValue(key, out value) && value is T ? (T)value : default(T);
        }

        public T SafeGetValue<T>(string key)
        {
            return SafeGet<T>(key);
        }
    }

    public class EnumParameter : IEnumParameter
    {
        public EnumParameter(object value)
        {
            Value = value;
        }

        public object Value { get; }
    }

    public class ActiveSignalInput : IActiveSignalInput
    {
        public SignalInput InputPort { get; set; }
        public bool BasebaseIsActive { get; set; }
        /// <summary>
        /// RF counts as active exactly when baseband is not.
        /// </summary>
        public bool RfIsActive { get { return !BasebaseIsActive; } }
        public bool RequiresImpedanceCorrection { get; set; }
        /// <summary>
        /// Converts volts squared across 50 ohms to dBm: 1000/50 gives 20 mW per V², and
        /// 10·log10(20) ≈ 13.01 dB.
        /// </summary>
        public double GetVoltsSqToDbm() { return 10 * Math.Log10(1000 / 50.0); }
        public float GetVoltsSqToDbmAsFloat() { return (float)GetVoltsSqToDbm(); }
    }

    public class BbiqInput : IBbiqInputProperties
    {
        public bool HasBbiqHw { get; set; }
        public BbiqSignalInput BbiqSignalInput { get; set; }
        public BbiqInputImpedance InputImpedanceI { get; set; }
        public BbiqInputImpedance InputImpedanceQ { get; set; }
        public BbiqInputConfig InputConfigI { get; set; }
        public BbiqInputConfig InputConfigQ { get; set; }
        public double InputSkewI { get; set; }
        public double InputSkewQ { get; set; }
        public double ExtGainI { get; set; }
        public double ExtGainQ { get; set; }
        public bool ExtGainQCoupled { get; set; }
        public double BbiqReferenceImpedance { get; set; }
    }
}
