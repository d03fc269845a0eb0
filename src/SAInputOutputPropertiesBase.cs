namespace Agilent.SA.MAC
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Linq;
    using System.Text;
    using Agilent.Physics;
    using Agilent.SA.InstInterfaces;
    using Agilent.SA.Types;
    using Agilent.SA.Utils;
    using Agilent.SAPhysics;
    using Agilent.SAPhysics.ExternalMixing;

    /// <summary>
	/// Serves as a base-class for several SA classes that need to implement 
	/// ISAInputOutputSettings and ISAInputOutputProperties, so those use must 
	/// implement 
	///<item></item>
	/// AnalogOut		
	/// AnalogOutConflict	
	/// AuxIFFreq		
	/// AuxIFOut		
	/// DCCoupled		
	/// ExternalReferenceFreqLockBW
	/// ExternalReferenceFrequency	
	/// FrequencyReferenceSource
	/// MixerSetup			
	/// MixerSetupIFType	
	/// RFSignalInput	
	/// RfInputPort
	/// SystemResourcesLock
	/// Trigger1Out          
	/// Trigger1OutPolarity  
	/// Trigger2Out          
	/// Trigger2OutPolarity  
	/// Trigger3Out          
	/// Trigger3OutPolarity  
	/// Trigger4Out          
	/// Trigger4OutPolarity 
	/// UseRFPreselector      
	/// IobCustomOutput
	/// 
	/// This base class takes care of the rest of interface.
	/// Also this class allows the underlying object to be a non-PostProcessing object 
	/// by usingSAInputOutputCurrentProxy instead od SAInputOutputCurrentPostProcessing.
	/// 
	/// </summary>
	public abstract class SAInputOutputPropertiesBase : SAInputOutputCurrentProxy, ISAInputOutputSettings, ISAInputOutputProperties
	{
		#region Serive Members

		/// <summary>
		/// One switch shared by every instance and registered under the name
		/// "SAInputOutputProperties". Its level decides whether ReportException writes anything,
		/// and the TraceSwitch property hands out this same object, so changing its level affects
		/// every instance at once.
		/// </summary>
		public static TraceSwitch m_TraceSwitch = new DiagTraceSwitch("SAInputOutputProperties",
																				"SA Input/Output Properties");
		/// <summary>
		/// Taken from the static counter while each object is constructed, after which the counter
		/// is post-incremented. The first instance gets 0 and the second gets 1, and ToString
		/// prints them as "#0" and "#1". The counter is never reset, so numbers keep rising for the
		/// life of the process.
		/// </summary>
		protected readonly int m_InstanceNumber = m_InstanceCount++;
		/// <summary>
		/// Running count of constructed instances. It starts at 0 before any instance exists
		/// because static fields are initialized before the first constructor runs.
		/// </summary>
		static int m_InstanceCount = 0;

		/// <summary>
		/// Optional label that stays null until DebugName is set. ToString leaves out the "-name"
		/// part while it is null, and the instance helpers pass it on as the debugName argument of
		/// the static helpers.
		/// </summary>
		string m_DebugName;

		/// <summary>
		/// Raised on the target object, not on the source, for the duration of ApplySettings when
		/// the target derives from this class. Being protected, it lets derived setters tell a
		/// replication write from other writes.
		/// </summary>
		protected bool m_ApplySettingsInProcess;
		/// <summary>
		/// True only while the parameterless CopySystemParameterValues is running its overload on
		/// this object.
		/// </summary>
		protected bool m_CopySystemParamsInProcess;
		/// <summary>
		/// True while one of the private Set handlers wired in ConstructRelations is assigning a
		/// property. It is back to false before the handler returns, including when the assignment
		/// threw and was reported.
		/// </summary>
		protected bool m_VariableSetterInProcess;

		/// <summary>
		/// Targets that ApplySettingsToReplicateList writes this object's settings into, in the
		/// order they were added. AddToReplicateList keeps each reference at most once.
		/// </summary>
		protected List<ISAInputOutputProperties> m_ReplicateToList = new List<ISAInputOutputProperties>();

		#endregion

		#region Constructors and Destructors

		/// <summary>
		/// Adds nothing to base construction. Instance field initializers run before the base
		/// constructor, so m_InstanceNumber and the empty replicate list already exist when this
		/// body runs.
		/// </summary>
		protected SAInputOutputPropertiesBase() : base()
		{
		}

		#endregion

		#region Public Properties

		// ISAInputOutputSettings
		public abstract bool Dirty	
		{
			// Dirty is the one abstract setting that ApplySettings, AddVariables,
			// ConstructRelations and ToString never touch, so replication and the variables table
			// leave its value alone.
			get; set;
		}
	
		/// <summary>
		/// Requested analog output mode. ResolvedAnalogOut replaces it with NotOutput while
		/// AnalogOutConflict is true, so code that needs the effective mode should read
		/// ResolvedAnalogOut instead.
		/// </summary>
		public abstract AnalogOutMode AnalogOut	
		{
			get; set;
		}
		
		/// <summary>
		/// When true, ResolveAnalogOut forces the effective mode to NotOutput whatever AnalogOut
		/// holds. The flag itself is copied, registered and printed like the other settings.
		/// </summary>
		public abstract bool AnalogOutConflict	
		{
			get; set;
		}

		public abstract double AuxIFFreq	
		{
			get; set;
		}

		public abstract AuxIFOutMode AuxIFOut	
		{
			get; set;
		}

		public abstract bool DCCoupled	
		{
			get; set;
		}

		public abstract Agilent.SA.Types.ExtRefLockBwType ExternalReferenceFreqLockBW	
		{
			get; set;
		}

		public abstract double ExternalReferenceFrequency	
		{
			get; set;
		}

		public abstract ReferenceOscillator FrequencyReferenceSource	
		{
			get; set;
		}

		/// <summary>
		/// Registered in the variables table under the key "SignalInput", not under the property
		/// name, so lookups by that key reach this property.
		/// </summary>
		public abstract RFSignalInput RFSignalInput	
		{
			get; set;
		}

		/// <summary>
		/// Registered under "RfInputPort", which differs in case from the property name
		/// RFInputPort. ConstructRelations uses the same spelling.
		/// </summary>
		public abstract RfInputPort	RFInputPort
		{
			get; set;
		}

		public abstract int IobCustomOutput	
		{
			get; set;
		}

		/// <summary>
		/// ApplySettings assigns this before any other property when the target derives from this
		/// class. ToString reads MixerSetup.MixerID, so the getter must return a usable object
		/// whenever ToString is called.
		/// </summary>
		public abstract MixerSetup MixerSetup	
		{
			get; set;
		}

		/// <summary>
		/// GetNewMixerSetup sets this right after storing a new MixerSetup. ApplySettings copies it
		/// only to targets that derive from this class.
		/// </summary>
		public abstract IFTypes MixerSetupIFType	
		{
			get; set;
		}

		/// <summary>
		/// Acts as the system-level lock in ResolveResourceHandles, where a non-empty measurement
		/// lock takes precedence over it. ToString shows it shortened by GuidToShortString.
		/// </summary>
		public abstract Guid SystemResourcesLock	
		{
			get; set;
		}

		/// <summary>
		/// Trigger outputs 1 to 4 each pair a TrigOutMode with a Slope polarity. Every pair is
		/// copied, registered and printed in the same 1-to-4 order.
		/// </summary>
		public abstract TrigOutMode Trigger1Out	
		{
			get; set;
		}

		public abstract Slope Trigger1OutPolarity	
		{
			get; set;
		}

		public abstract TrigOutMode Trigger2Out	
		{
			get; set;
		}

		public abstract Slope Trigger2OutPolarity	
		{
			get; set;
		}

		public abstract TrigOutMode Trigger3Out	
		{
			get; set;
		}

		public abstract Slope Trigger3OutPolarity	
		{
			get; set;
		}

		public abstract TrigOutMode Trigger4Out	
		{
			get; set;
		}

		public abstract Slope Trigger4OutPolarity	
		{
			get; set;
		}

        /// <summary>
        /// The PXI analog and source trigger outputs add an int line number to the mode and
        /// polarity pair. This class applies no range check to the line value; it is passed through
        /// as given.
        /// </summary>
        public abstract TrigOutMode PxiAnaTriggerOut
        {
            get; set;
        }

        public abstract Slope PxiAnaTriggerOutPolarity
        {
            get; set;
        }

        public abstract int PxiAnaTriggerOutLine
        {
            get; set;
        }

        public abstract TrigOutMode PxiSrcTriggerOut
        {
            get; set;
        }

        public abstract Slope PxiSrcTriggerOutPolarity
        {
            get; set;
        }

        public abstract int PxiSrcTriggerOutLine
        {
            get; set;
        }


		public abstract bool UseRFPreselector	
		{
			get; set;
		}

		// API8960-996 amplitude correction stuff
		public abstract bool AmpcorApplyCorrections
		{
			get; set;
		}

		/// <summary>
		/// The correction settings are arrays and lists. ApplySettings hands a target whatever
		/// object the getter returns without copying it here, so whether source and target share
		/// one instance depends on the derived accessors.
		/// </summary>
		public abstract bool[] AmpcorState
		{
			get; set;
		}

		public abstract RfCorrectionPort[] AmpcorRfPort
		{
			get; set;
		}

		public abstract RfCorrectionRFIODevice[] AmpcorRFIO1Device
		{
			get; set;
		}

		public abstract RfCorrectionRFIODevice[] AmpcorRFIO2Device
		{
			get; set;
		}

        public abstract RfCorrectionRFIODevice[] AmpcorRFIO3Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] AmpcorRFIO4Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] AmpcorRFIOHDDevice
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] AmpcorRFIOFDDevice
        {
            get; set;
        }

        public abstract EnumLogLin[] AmpcorFrequencyInterpolation
		{
			get; set;
		}

		/// <summary>
		/// Each is a list of double arrays, and the variables table and ToString treat it as a
		/// single object. Nothing here compares its element count with AmpcorY or with the
		/// per-entry correction arrays.
		/// </summary>
		public abstract List<double[]> AmpcorX
		{
			get; set;
		}

		public abstract List<double[]> AmpcorY
		{
			get; set;
		}

        // MP Adapter
        public abstract bool MPAdapterAmpcorApplyCorrections
        {
            get; set;
        }

        /// <summary>
        /// The adapter correction settings mirror the main correction group but use their own port
        /// type and device arrays for RFIO0 through RFIO7. They follow the same copy, register and
        /// print paths.
        /// </summary>
        public abstract bool[] MPAdapterAmpcorState
        {
            get; set;
        }

        public abstract MPAdapterRfCorrectionPort[] MPAdapterAmpcorRfPort
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO0Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO1Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO2Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO3Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO4Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO5Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO6Device
        {
            get; set;
        }

        public abstract RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO7Device
        {
            get; set;
        }

        public abstract EnumLogLin[] MPAdapterAmpcorFrequencyInterpolation
        {
            get; set;
        }

        public abstract List<double[]> MPAdapterAmpcorX
        {
            get; set;
        }

        public abstract List<double[]> MPAdapterAmpcorY
        {
            get; set;
        }

        // This field enables/disables the 8962-80652 Multiport Adapter for multi-port input
        public abstract bool UseMPAdapter
        {
            get; set;
        }

        // This field is the input port on the adapter
        public abstract MultiportAdapterInputPort MPAdapterInputPort
        {
            get; set;
        }

        // This field enables/disables the 8962-80652 Multiport Adapter Preamp for multi-port input
        public abstract bool MPAdapterPreamp
        {
            get; set;
        }

        // For Service use only, put 8560E/EC Series  into service mode
        public abstract ServiceLoModeType ServiceLoMode
        {
            get; set;
        }

        #endregion

		#region Public Methods

		/// <summary>
		/// Builds a replacement mixer setup from the current one and the requested IF type through
		/// ExtMixUtil, stores it, then records the IF type. Both writes go through the abstract
		/// setters, so any side effects in them run in that order. The method is virtual, so
		/// derived classes can change how the new setup is obtained.
		/// </summary>
		public virtual void GetNewMixerSetup(IFTypes ifType)
		{
			// The current MixerSetup is read before it is replaced, so the helper receives the old
			// setup when building the new one.
			this.MixerSetup = ExtMixUtil.GetNewMixerSetupFromPhysics(this.MixerSetup, ifType);
			this.MixerSetupIFType = ifType;
		}

		/// <summary>
		/// Copies every replicated setting from this object to applyTo by reading each property
		/// here and assigning it there, in a fixed order. Values pass through the target's setters,
		/// which may adjust them. The target may be any ISAInputOutputProperties implementation,
		/// but the in-process flag and MixerSetupIFType are handled only when it derives from this
		/// class.
		/// </summary>
		public void ApplySettings(ISAInputOutputProperties applyTo)
		{
			// avoid triggering further replication of any attempts to set values in the replicate list
			SAInputOutputPropertiesBase baseApplyTo = applyTo as SAInputOutputPropertiesBase;
			// A target of another implementation type skips this block. It gets no flag and no
			// MixerSetupIFType, only the plain property copies below.
			if (baseApplyTo != null)
			{
				// Raised on the target before its first write, so every setter the target runs
				// during the copy sees the replication in progress.
				baseApplyTo.m_ApplySettingsInProcess = true;
				baseApplyTo.MixerSetup = this.MixerSetup; // this must be set first!!
				baseApplyTo.MixerSetupIFType = this.MixerSetupIFType;
			}
			// From here on each line runs for every target type: one getter read on this object
			// and one setter call on the target.
			applyTo.AnalogOut = this.AnalogOut;
			applyTo.AnalogOutConflict = this.AnalogOutConflict;
			applyTo.AuxIFFreq = this.AuxIFFreq;
			applyTo.AuxIFOut = this.AuxIFOut;
			applyTo.DCCoupled = this.DCCoupled;
			applyTo.ExternalReferenceFreqLockBW = this.ExternalReferenceFreqLockBW;
			applyTo.ExternalReferenceFrequency = this.ExternalReferenceFrequency;
			applyTo.FrequencyReferenceSource = this.FrequencyReferenceSource;
			// For targets of this class this is a second assignment of the same MixerSetup value.
			// For other targets it is the only one.
			applyTo.MixerSetup = this.MixerSetup;
			applyTo.RFSignalInput = this.RFSignalInput;
			applyTo.RFInputPort = this.RFInputPort;
			applyTo.SystemResourcesLock = this.SystemResourcesLock;
			applyTo.Trigger1Out = this.Trigger1Out;
			applyTo.Trigger1OutPolarity = this.Trigger1OutPolarity;
			applyTo.Trigger2Out = this.Trigger2Out;
			applyTo.Trigger2OutPolarity = this.Trigger2OutPolarity;
			applyTo.Trigger3Out = this.Trigger3Out;
			applyTo.Trigger3OutPolarity = this.Trigger3OutPolarity;
			applyTo.Trigger4Out = this.Trigger4Out;
			applyTo.Trigger4OutPolarity = this.Trigger4OutPolarity;
            applyTo.PxiAnaTriggerOut = this.PxiAnaTriggerOut;
            applyTo.PxiAnaTriggerOutPolarity = this.PxiAnaTriggerOutPolarity;
            applyTo.PxiAnaTriggerOutLine = this.PxiAnaTriggerOutLine;
            applyTo.PxiSrcTriggerOut = this.PxiSrcTriggerOut;
            applyTo.PxiSrcTriggerOutPolarity = this.PxiSrcTriggerOutPolarity;
            applyTo.PxiSrcTriggerOutLine = this.PxiSrcTriggerOutLine;
			applyTo.UseRFPreselector = this.UseRFPreselector;
			applyTo.IobCustomOutput = this.IobCustomOutput;
			applyTo.AmpcorApplyCorrections = this.AmpcorApplyCorrections;
			// Arrays and lists are handed over as the objects the getters return, with no copy
			// made here. Unless one side's accessors copy them, source and target can end up
			// sharing them.
			applyTo.AmpcorState = this.AmpcorState;
			applyTo.AmpcorRfPort = this.AmpcorRfPort;
			applyTo.AmpcorRFIO1Device = this.AmpcorRFIO1Device;
			applyTo.AmpcorRFIO2Device = this.AmpcorRFIO2Device;
			applyTo.AmpcorRFIO3Device = this.AmpcorRFIO3Device;
			applyTo.AmpcorRFIO4Device = this.AmpcorRFIO4Device;
            applyTo.AmpcorRFIOHDDevice = this.AmpcorRFIOHDDevice;
            applyTo.AmpcorRFIOFDDevice = this.AmpcorRFIOFDDevice;
            applyTo.AmpcorFrequencyInterpolation = this.AmpcorFrequencyInterpolation;
			applyTo.AmpcorX = this.AmpcorX;
			applyTo.AmpcorY = this.AmpcorY;
			
            // MP Adapter
			applyTo.MPAdapterAmpcorApplyCorrections = this.MPAdapterAmpcorApplyCorrections;
			applyTo.MPAdapterAmpcorState = this.MPAdapterAmpcorState;
			applyTo.MPAdapterAmpcorRfPort = this.MPAdapterAmpcorRfPort;
			applyTo.MPAdapterAmpcorRFIO0Device = this.MPAdapterAmpcorRFIO0Device;
			applyTo.MPAdapterAmpcorRFIO1Device = this.MPAdapterAmpcorRFIO1Device;
			applyTo.MPAdapterAmpcorRFIO2Device = this.MPAdapterAmpcorRFIO2Device;
			applyTo.MPAdapterAmpcorRFIO3Device = this.MPAdapterAmpcorRFIO3Device;
			applyTo.MPAdapterAmpcorRFIO4Device = this.MPAdapterAmpcorRFIO4Device;
            applyTo.MPAdapterAmpcorRFIO5Device = this.MPAdapterAmpcorRFIO5Device;
            applyTo.MPAdapterAmpcorRFIO6Device = this.MPAdapterAmpcorRFIO6Device;
            applyTo.MPAdapterAmpcorRFIO7Device = this.MPAdapterAmpcorRFIO7Device;
			applyTo.MPAdapterAmpcorFrequencyInterpolation = this.MPAdapterAmpcorFrequencyInterpolation;
			applyTo.MPAdapterAmpcorX = this.MPAdapterAmpcorX;
			applyTo.MPAdapterAmpcorY = this.MPAdapterAmpcorY;
			applyTo.UseMPAdapter = this.UseMPAdapter;
			applyTo.MPAdapterInputPort = this.MPAdapterInputPort;
			applyTo.MPAdapterPreamp = this.MPAdapterPreamp;
			// ServiceLoMode is the last setting written. Anything a target's setters do in
			// response to earlier values has already happened by this point.
			applyTo.ServiceLoMode = this.ServiceLoMode;
            
			// Cleared only after the last property has been written. The cast result from the top
			// is reused, so the flag is lowered on the same target that had it raised.
			if (baseApplyTo != null)
				baseApplyTo.m_ApplySettingsInProcess = false;
		}

		/// <summary>
		/// Pushes this object's current settings into each registered target in list order, and
		/// does nothing with an empty list. Each target receives the full ApplySettings sequence,
		/// including flag handling when it derives from this class.
		/// </summary>
		public void ApplySettingsToReplicateList()
		{
			// The list must not change while this loop runs, because List enumeration throws
			// InvalidOperationException after a modification. A target setter that calls
			// AddToReplicateList or RemoveFromReplicateList on this object during the copy would
			// cause that.
			foreach (ISAInputOutputProperties replicateTo in m_ReplicateToList)
				ApplySettings(replicateTo);
		}

		/// <summary>
		/// Registers a target once; adding the same reference again returns without change. Because
		/// == on an interface-typed variable compares references, two distinct objects with equal
		/// contents are both kept. ApplySettings dereferences each entry, so entries are expected
		/// to be non-null.
		/// </summary>
		public void AddToReplicateList(ISAInputOutputProperties replicateTo)
		{
			foreach (ISAInputOutputProperties ii in m_ReplicateToList)
				if (ii == replicateTo)
					return; // debating whether to throw exception if this is a duplicate or use ref counting
			m_ReplicateToList.Add(replicateTo);
		}

		/// <summary>
		/// List.Remove deletes only the first entry equal to the argument, using Equals. A target
		/// that was never added leaves the list as it was and raises no error.
		/// </summary>
		public void RemoveFromReplicateList(ISAInputOutputProperties replicateTo)
		{
			m_ReplicateToList.Remove(replicateTo);
		}

		/// <summary>
		/// Empties the list; the targets themselves are not touched.
		/// </summary>
		public void RemoveAllFromReplicateList()
		{
			m_ReplicateToList.Clear();
		}

		/// <summary>
		/// Runs the overload that takes a settings object, passing this object, with
		/// m_CopySystemParamsInProcess raised on this object for the duration of the call. The
		/// overload's result is returned unchanged. The method is virtual, so derived classes can
		/// wrap or replace it.
		/// </summary>
		public virtual bool CopySystemParameterValues()
		{
			m_CopySystemParamsInProcess = true;
			bool retVal = CopySystemParameterValues(this);
			m_CopySystemParamsInProcess = false;
			return retVal;
		}

		/// <summary>
		/// Publishes every setting into a variables table. AddVariables must run first because
		/// ConstructRelations looks up each entry by a key that AddVariables registered. A null
		/// table is ignored and nothing is registered.
		/// </summary>
		public void SetupVariables(IVariables variables)
		{
			if (variables != null)
			{
				AddVariables(variables);
				ConstructRelations(variables);
			}

		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Effective analog output. With AnalogOutConflict true it reads as NotOutput whatever
		/// AnalogOut holds; with the flag false it reads as AnalogOut itself.
		/// </summary>
		public AnalogOutMode ResolvedAnalogOut
		{
			get
			{
				return ResolveAnalogOut(this.AnalogOut, this.AnalogOutConflict, this.DebugName);
			}
		}

		/// <summary>
		/// Free-form label used in ToString and passed as the debug name to the static helpers.
		/// Null is allowed and is also the starting value.
		/// </summary>
		public string DebugName
		{
			get
			{
				return m_DebugName;
			}
			set
			{
				m_DebugName = value;
			}
		}

		/// <summary>
		/// Returns the static switch rather than a per-instance one, so ReportException on any
		/// instance uses the same level.
		/// </summary>
		public TraceSwitch TraceSwitch
		{
			get
			{
				return m_TraceSwitch;
			}
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Compares this object with the current system state through the static overload, passing
		/// DebugName. The reason text the overload returns is discarded, so a caller that needs it
		/// must call the overload directly.
		/// </summary>
		public bool SameAsCurrentSystem()
		{
			string reason;
			return SameAsCurrentSystem(this, DebugName, out reason);

		}

		/// <summary>
		/// Uses this object's SystemResourcesLock as the system lock. The static overload decides
		/// which of the two GUIDs is returned.
		/// </summary>
		public Guid ResolveResourceHandles(Guid measLocks)
		{
			return ResolveResourceHandles(SystemResourcesLock, measLocks, DebugName);

		}

		#endregion

		#region Protected and Private Methods

		/// <summary>
		/// Adds one entry per replicated setting, holding the property's value at the moment of the
		/// call. Most keys equal the property names, but some do not, such as "Analog Out", "Aux IF
		/// Freq", "SignalInput" and "AmpcorRFIOFdDevice". Derived overrides that add entries must
		/// also wire them in ConstructRelations under exactly the same key.
		/// </summary>
		protected virtual void AddVariables(IVariables variables)
		{
			// Keys with spaces are indexed with the same spaces in ConstructRelations. Renaming
			// one side without the other leaves that relation lookup without a matching entry.
			variables.Add("Analog Out", AnalogOut);
			variables.Add("Analog Out Conflict", AnalogOutConflict);
			variables.Add("Aux IF Freq", AuxIFFreq);
			variables.Add("Aux IF Out", AuxIFOut);
			variables.Add("DCCoupled", DCCoupled);
			variables.Add("ExternalReferenceFreqLockBW", ExternalReferenceFreqLockBW);
			variables.Add("ExternalReferenceFrequency", ExternalReferenceFrequency);
			variables.Add("FrequencyReferenceSource", FrequencyReferenceSource);
			variables.Add("RfInputPort", RFInputPort);
			variables.Add("SignalInput", RFSignalInput);
			variables.Add("MixerSetup", MixerSetup);
			variables.Add("MixerSetupIFType", MixerSetupIFType);
			variables.Add("SystemResourcesLock", SystemResourcesLock);
			variables.Add("Trigger1Out", Trigger1Out);
			variables.Add("Trigger1OutPolarity", Trigger1OutPolarity);
			variables.Add("Trigger2Out", Trigger2Out);
			variables.Add("Trigger2OutPolarity", Trigger2OutPolarity);
			variables.Add("Trigger3Out", Trigger3Out);
			variables.Add("Trigger3OutPolarity", Trigger3OutPolarity);
			variables.Add("Trigger4Out", Trigger4Out);
			variables.Add("Trigger4OutPolarity", Trigger4OutPolarity);
			variables.Add("IobCustomOutput", IobCustomOutput);
            variables.Add("PxiAnaTriggerOut", PxiAnaTriggerOut);
            variables.Add("PxiAnaTriggerOutPolarity", PxiAnaTriggerOutPolarity);
            variables.Add("PxiAnaTriggerOutLine", PxiAnaTriggerOutLine);
            variables.Add("PxiSrcTriggerOut", PxiSrcTriggerOut);
            variables.Add("PxiSrcTriggerOutPolarity", PxiSrcTriggerOutPolarity);
            variables.Add("PxiSrcTriggerOutLine", PxiSrcTriggerOutLine);
			variables.Add("UseRFPreselector", UseRFPreselector);
			variables.Add("AmpcorApplyCorrections", AmpcorApplyCorrections);
			variables.Add("AmpcorState", AmpcorState);
			variables.Add("AmpcorRfPort", AmpcorRfPort);
			variables.Add("AmpcorRFIO1Device", AmpcorRFIO1Device);
			variables.Add("AmpcorRFIO2Device", AmpcorRFIO2Device);
			variables.Add("AmpcorRFIO3Device", AmpcorRFIO3Device);
			variables.Add("AmpcorRFIO4Device", AmpcorRFIO4Device);
            // The FD and HD device keys are spelled "Fd" and "Hd" although the properties use "FD"
            // and "HD". ConstructRelations looks them up with the same mixed-case spelling.
            variables.Add("AmpcorRFIOFdDevice", AmpcorRFIOFDDevice);
            variables.Add("AmpcorRFIOHdDevice", AmpcorRFIOHDDevice);
            variables.Add("AmpcorFrequencyInterpolation", AmpcorFrequencyInterpolation);
			variables.Add("AmpcorX", AmpcorX);
			variables.Add("AmpcorY", AmpcorY);
			
			// MPAdapter variables start here
			variables.Add("MPAdapterAmpcorApplyCorrections", MPAdapterAmpcorApplyCorrections);
			variables.Add("MPAdapterAmpcorState", MPAdapterAmpcorState);
			variables.Add("MPAdapterAmpcorRfPort", MPAdapterAmpcorRfPort);
			variables.Add("MPAdapterAmpcorRFIO0Device", MPAdapterAmpcorRFIO0Device);
			variables.Add("MPAdapterAmpcorRFIO1Device", MPAdapterAmpcorRFIO1Device);
			variables.Add("MPAdapterAmpcorRFIO2Device", MPAdapterAmpcorRFIO2Device);
			variables.Add("MPAdapterAmpcorRFIO3Device", MPAdapterAmpcorRFIO3Device);
			variables.Add("MPAdapterAmpcorRFIO4Device", MPAdapterAmpcorRFIO4Device);
            variables.Add("MPAdapterAmpcorRFIO5Device", MPAdapterAmpcorRFIO5Device);
            variables.Add("MPAdapterAmpcorRFIO6Device", MPAdapterAmpcorRFIO6Device);
            variables.Add("MPAdapterAmpcorRFIO7Device", MPAdapterAmpcorRFIO7Device);
			variables.Add("MPAdapterAmpcorFrequencyInterpolation", MPAdapterAmpcorFrequencyInterpolation);
			variables.Add("MPAdapterAmpcorX", MPAdapterAmpcorX);
			variables.Add("MPAdapterAmpcorY", MPAdapterAmpcorY);
			variables.Add("UseMPAdapter", UseMPAdapter);
			variables.Add("MPAdapterInputPort", MPAdapterInputPort);
			variables.Add("MPAdapterPreamp", MPAdapterPreamp);
			variables.Add("ServiceLoMode", ServiceLoMode);
		}


		/// <summary>
		/// Attaches a private getter and setter to each key registered by AddVariables, so reads
		/// and writes through the variables table reach the abstract properties. Handlers are
		/// combined with +=, so calling this twice on the same table attaches each handler twice
		/// and every set would run twice. The method is virtual, so derived classes can attach
		/// further relations.
		/// </summary>
		protected virtual void ConstructRelations(IVariables variables)
		{
			variables["Analog Out"].Getter += new GetValueHandler(GetAnalogOut);
			variables["Analog Out"].Setter += new SetValueHandler(SetAnalogOut);

			variables["Analog Out Conflict"].Getter += new GetValueHandler(GetAnalogOutConflict);
			variables["Analog Out Conflict"].Setter += new SetValueHandler(SetAnalogOutConflict);

			variables["Aux IF Freq"].Getter += new GetValueHandler(GetAuxIFFreq);
			variables["Aux IF Freq"].Setter += new SetValueHandler(SetAuxIFFreq);

			variables["Aux IF Out"].Getter += new GetValueHandler(GetAuxIFOut);
			variables["Aux IF Out"].Setter += new SetValueHandler(SetAuxIFOut);

			variables["DCCoupled"].Getter += new GetValueHandler(GetDCCoupled);
			variables["DCCoupled"].Setter += new SetValueHandler(SetDCCoupled);

			variables["ExternalReferenceFreqLockBW"].Getter += new GetValueHandler(GetExternalReferenceFreqLockBW);
			variables["ExternalReferenceFreqLockBW"].Setter += new SetValueHandler(SetExternalReferenceFreqLockBW);

			variables["ExternalReferenceFrequency"].Getter += new GetValueHandler(GetExternalReferenceFrequency);
			variables["ExternalReferenceFrequency"].Setter += new SetValueHandler(SetExternalReferenceFrequency);

			variables["FrequencyReferenceSource"].Getter += new GetValueHandler(GetFrequencyReferenceSource);
			variables["FrequencyReferenceSource"].Setter += new SetValueHandler(SetFrequencyReferenceSource);

			// The key "RfInputPort" maps to the RFInputPort property, and "SignalInput" maps to
			// RFSignalInput.
			variables["RfInputPort"].Getter += new GetValueHandler(GetRFInputPort);
			variables["RfInputPort"].Setter += new SetValueHandler(SetRFInputPort);

			variables["SignalInput"].Getter += new GetValueHandler(GetRFSignalInput);
			variables["SignalInput"].Setter += new SetValueHandler(SetRFSignalInput);

			variables["IobCustomOutput"].Getter += new GetValueHandler(GetIobCustomOutput);
			variables["IobCustomOutput"].Setter += new SetValueHandler(SetIobCustomOutput);

			variables["MixerSetup"].Getter += new GetValueHandler(GetMixerSetup);
			variables["MixerSetup"].Setter += new SetValueHandler(SetMixerSetup);

			variables["MixerSetupIFType"].Getter += new GetValueHandler(GetMixerSetupIFType);
			variables["MixerSetupIFType"].Setter += new SetValueHandler(SetMixerSetupIFType);

			variables["SystemResourcesLock"].Getter += new GetValueHandler(GetSystemResourcesLock);
			variables["SystemResourcesLock"].Setter += new SetValueHandler(SetSystemResourcesLock);

			variables["Trigger1Out"].Getter += new GetValueHandler(GetTrigger1Out);
			variables["Trigger1Out"].Setter += new SetValueHandler(SetTrigger1Out);

			variables["Trigger1OutPolarity"].Getter += new GetValueHandler(GetTrigger1OutPolarity);
			variables["Trigger1OutPolarity"].Setter += new SetValueHandler(SetTrigger1OutPolarity);

			variables["Trigger2Out"].Getter += new GetValueHandler(GetTrigger2Out);
			variables["Trigger2Out"].Setter += new SetValueHandler(SetTrigger2Out);

			variables["Trigger2OutPolarity"].Getter += new GetValueHandler(GetTrigger2OutPolarity);
			variables["Trigger2OutPolarity"].Setter += new SetValueHandler(SetTrigger2OutPolarity);

			variables["Trigger3Out"].Getter += new GetValueHandler(GetTrigger3Out);
			variables["Trigger3Out"].Setter += new SetValueHandler(SetTrigger3Out);

			variables["Trigger3OutPolarity"].Getter += new GetValueHandler(GetTrigger3OutPolarity);
			variables["Trigger3OutPolarity"].Setter += new SetValueHandler(SetTrigger3OutPolarity);

			variables["Trigger4Out"].Getter += new GetValueHandler(GetTrigger4Out);
			variables["Trigger4Out"].Setter += new SetValueHandler(SetTrigger4Out);

			variables["Trigger4OutPolarity"].Getter += new GetValueHandler(GetTrigger4OutPolarity);
			variables["Trigger4OutPolarity"].Setter += new SetValueHandler(SetTrigger4OutPolarity);


            variables["PxiAnaTriggerOut"].Getter += new GetValueHandler(GetPxiAnaTriggerOut);
            variables["PxiAnaTriggerOut"].Setter += new SetValueHandler(SetPxiAnaTriggerOut);

            variables["PxiAnaTriggerOutPolarity"].Getter += new GetValueHandler(GetPxiAnaTriggerOutPolarity);
            variables["PxiAnaTriggerOutPolarity"].Setter += new SetValueHandler(SetPxiAnaTriggerOutPolarity);

            variables["PxiAnaTriggerOutLine"].Getter += new GetValueHandler(GetPxiAnaTriggerOutLine);
            variables["PxiAnaTriggerOutLine"].Setter += new SetValueHandler(SetPxiAnaTriggerOutLine);

            variables["PxiSrcTriggerOut"].Getter += new GetValueHandler(GetPxiSrcTriggerOut);
            variables["PxiSrcTriggerOut"].Setter += new SetValueHandler(SetPxiSrcTriggerOut);

            variables["PxiSrcTriggerOutPolarity"].Getter += new GetValueHandler(GetPxiSrcTriggerOutPolarity);
            variables["PxiSrcTriggerOutPolarity"].Setter += new SetValueHandler(SetPxiSrcTriggerOutPolarity);

            variables["PxiSrcTriggerOutLine"].Getter += new GetValueHandler(GetPxiSrcTriggerOutLine);
            variables["PxiSrcTriggerOutLine"].Setter += new SetValueHandler(SetPxiSrcTriggerOutLine);


			variables["UseRFPreselector"].Getter += new GetValueHandler(GetUseRFPreselector);
			variables["UseRFPreselector"].Setter += new SetValueHandler(SetUseRFPreselector);

			variables["AmpcorApplyCorrections"].Getter += new GetValueHandler(GetAmpcorApplyCorrections);
			variables["AmpcorApplyCorrections"].Setter += new SetValueHandler(SetAmpcorApplyCorrections);

			variables["AmpcorState"].Getter += new GetValueHandler(GetAmpcorState);
			variables["AmpcorState"].Setter += new SetValueHandler(SetAmpcorState);

			variables["AmpcorRfPort"].Getter += new GetValueHandler(GetAmpcorRfPort);
			variables["AmpcorRfPort"].Setter += new SetValueHandler(SetAmpcorRfPort);

			variables["AmpcorRFIO1Device"].Getter += new GetValueHandler(GetAmpcorRFIO1Device);
			variables["AmpcorRFIO1Device"].Setter += new SetValueHandler(SetAmpcorRFIO1Device);

			variables["AmpcorRFIO2Device"].Getter += new GetValueHandler(GetAmpcorRFIO2Device);
			variables["AmpcorRFIO2Device"].Setter += new SetValueHandler(SetAmpcorRFIO2Device);

			variables["AmpcorRFIO3Device"].Getter += new GetValueHandler(GetAmpcorRFIO3Device);
			variables["AmpcorRFIO3Device"].Setter += new SetValueHandler(SetAmpcorRFIO3Device);

			variables["AmpcorRFIO4Device"].Getter += new GetValueHandler(GetAmpcorRFIO4Device);
			variables["AmpcorRFIO4Device"].Setter += new SetValueHandler(SetAmpcorRFIO4Device);

            // The mixed-case keys "AmpcorRFIOHdDevice" and "AmpcorRFIOFdDevice" must match the
            // spelling used in AddVariables, not the property names.
            variables["AmpcorRFIOHdDevice"].Getter += new GetValueHandler(GetAmpcorRFIOHDDevice);
            variables["AmpcorRFIOHdDevice"].Setter += new SetValueHandler(SetAmpcorRFIOHDDevice);

            variables["AmpcorRFIOFdDevice"].Getter += new GetValueHandler(GetAmpcorRFIOFDDevice);
            variables["AmpcorRFIOFdDevice"].Setter += new SetValueHandler(SetAmpcorRFIOFDDevice);

			variables["AmpcorFrequencyInterpolation"].Getter += new GetValueHandler(GetAmpcorFrequencyInterpolation);
			variables["AmpcorFrequencyInterpolation"].Setter += new SetValueHandler(SetAmpcorFrequencyInterpolation);

			variables["AmpcorX"].Getter += new GetValueHandler(GetAmpcorX);
			variables["AmpcorX"].Setter += new SetValueHandler(SetAmpcorX);

			variables["AmpcorY"].Getter += new GetValueHandler(GetAmpcorY);
			variables["AmpcorY"].Setter += new SetValueHandler(SetAmpcorY);
			
			// MP Adapter
			variables["MPAdapterAmpcorApplyCorrections"].Getter += new GetValueHandler(GetMPAdapterAmpcorApplyCorrections);
			variables["MPAdapterAmpcorApplyCorrections"].Setter += new SetValueHandler(SetMPAdapterAmpcorApplyCorrections);

			variables["MPAdapterAmpcorState"].Getter += new GetValueHandler(GetMPAdapterAmpcorState);
			variables["MPAdapterAmpcorState"].Setter += new SetValueHandler(SetMPAdapterAmpcorState);

			variables["MPAdapterAmpcorRfPort"].Getter += new GetValueHandler(GetMPAdapterAmpcorRfPort);
			variables["MPAdapterAmpcorRfPort"].Setter += new SetValueHandler(SetMPAdapterAmpcorRfPort);

			variables["MPAdapterAmpcorRFIO0Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO0Device);
			variables["MPAdapterAmpcorRFIO0Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO0Device);

			variables["MPAdapterAmpcorRFIO1Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO1Device);
			variables["MPAdapterAmpcorRFIO1Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO1Device);

			variables["MPAdapterAmpcorRFIO2Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO2Device);
			variables["MPAdapterAmpcorRFIO2Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO2Device);

			variables["MPAdapterAmpcorRFIO3Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO3Device);
			variables["MPAdapterAmpcorRFIO3Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO3Device);

			variables["MPAdapterAmpcorRFIO4Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO4Device);
			variables["MPAdapterAmpcorRFIO4Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO4Device);

            variables["MPAdapterAmpcorRFIO5Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO5Device);
            variables["MPAdapterAmpcorRFIO5Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO5Device);

            variables["MPAdapterAmpcorRFIO6Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO6Device);
            variables["MPAdapterAmpcorRFIO6Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO6Device);

            variables["MPAdapterAmpcorRFIO7Device"].Getter += new GetValueHandler(GetMPAdapterAmpcorRFIO7Device);
            variables["MPAdapterAmpcorRFIO7Device"].Setter += new SetValueHandler(SetMPAdapterAmpcorRFIO7Device);

			variables["MPAdapterAmpcorFrequencyInterpolation"].Getter += new GetValueHandler(GetMPAdapterAmpcorFrequencyInterpolation);
			variables["MPAdapterAmpcorFrequencyInterpolation"].Setter += new SetValueHandler(SetMPAdapterAmpcorFrequencyInterpolation);

			variables["MPAdapterAmpcorX"].Getter += new GetValueHandler(GetMPAdapterAmpcorX);
			variables["MPAdapterAmpcorX"].Setter += new SetValueHandler(SetMPAdapterAmpcorX);

			variables["MPAdapterAmpcorY"].Getter += new GetValueHandler(GetMPAdapterAmpcorY);
			variables["MPAdapterAmpcorY"].Setter += new SetValueHandler(SetMPAdapterAmpcorY);

			// This field enables/disables the 8962-80652 Multiport Adapter for multi-port input
			variables["UseMPAdapter"].Getter += new GetValueHandler(GetUseMPAdapter);
			variables["UseMPAdapter"].Setter += new SetValueHandler(SetUseMPAdapter);

			// This field is the input port on the adapter
			variables["MPAdapterInputPort"].Getter += new GetValueHandler(GetMPAdapterInputPort);
			variables["MPAdapterInputPort"].Setter += new SetValueHandler(SetMPAdapterInputPort);

			// This field enables/disables the 8962-80652 Multiport Adapter Preamp for multi-port input
			variables["MPAdapterPreamp"].Getter += new GetValueHandler(GetMPAdapterPreamp);
			variables["MPAdapterPreamp"].Setter += new SetValueHandler(SetMPAdapterPreamp);

			// For Service use only, put 8560E/EC Series  into service mode
			variables["ServiceLoMode"].Getter += new GetValueHandler(GetServiceLoMode);
			variables["ServiceLoMode"].Setter += new SetValueHandler(SetServiceLoMode);
		}

		/// <summary>
		/// Getter handlers box the property's value as object for the variables table. Each one
		/// reads the abstract property at call time, so it reflects the derived object's state at
		/// that moment.
		/// </summary>
		private object GetAnalogOut()
		{
			return AnalogOut;
		}
		/// <summary>
		/// Every Set handler follows this pattern: raise m_VariableSetterInProcess, cast nval to
		/// the property type and assign it, report any exception through ReportException so it
		/// never reaches the variables table, lower the flag, and return the property's value as
		/// read afterwards. A failed cast never reaches the property, so the old value comes back.
		/// </summary>
		private object SetAnalogOut(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// The cast is an unboxing conversion. A null nval or a boxed value of an unrelated
				// type throws here and is reported.
				AnalogOut = (AnalogOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AnalogOut");
			}
			m_VariableSetterInProcess = false;
			// Returning the value read back, rather than nval, lets the variables table see what
			// the derived setter actually kept.
			return AnalogOut;
		}

		private object GetAnalogOutConflict()
		{
			return AnalogOutConflict;
		}
		private object SetAnalogOutConflict(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AnalogOutConflict = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AnalogOutConflict");
			}
			m_VariableSetterInProcess = false;
			return AnalogOutConflict;
		}

		private object GetAuxIFFreq()
		{
			return AuxIFFreq;
		}
		private object SetAuxIFFreq(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Unboxing requires a boxed double. A boxed int such as 5 throws
				// InvalidCastException, which is reported, and the previous frequency is returned
				// unchanged.
				AuxIFFreq = (double)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AuxIFFreq");
			}
			m_VariableSetterInProcess = false;
			return AuxIFFreq;
		}

		private object GetAuxIFOut()
		{
			return AuxIFOut;
		}
		private object SetAuxIFOut(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AuxIFOut = (AuxIFOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AuxIFOut");
			}
			m_VariableSetterInProcess = false;
			return AuxIFOut;
		}

		private object GetDCCoupled()
		{
			return DCCoupled;
		}
		private object SetDCCoupled(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				DCCoupled = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "DCCoupled");
			}
			m_VariableSetterInProcess = false;
			return DCCoupled;
		}

		private object GetExternalReferenceFreqLockBW()
		{
			return ExternalReferenceFreqLockBW;
		}
		private object SetExternalReferenceFreqLockBW(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				ExternalReferenceFreqLockBW = (ExtRefLockBwType)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "ExternalReferenceFreqLockBW");
			}
			m_VariableSetterInProcess = false;
			return ExternalReferenceFreqLockBW;
		}

		private object GetExternalReferenceFrequency()
		{
			return ExternalReferenceFrequency;
		}
		private object SetExternalReferenceFrequency(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				ExternalReferenceFrequency = (double)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "ExternalReferenceFrequency");
			}
			m_VariableSetterInProcess = false;
			return ExternalReferenceFrequency;
		}

		private object GetFrequencyReferenceSource()
		{
			return FrequencyReferenceSource;
		}
		private object SetFrequencyReferenceSource(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				FrequencyReferenceSource = (ReferenceOscillator)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "FrequencyReferenceSource");
			}
			m_VariableSetterInProcess = false;
			return FrequencyReferenceSource;
		}

		private object GetRFInputPort()
		{
			return RFInputPort;
		}
		private object SetRFInputPort(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// RfInputPort is both the property type and the variables key. The cast here
				// refers to the type.
				RFInputPort = (RfInputPort)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "RFInputPort");
			}
			m_VariableSetterInProcess = false;
			return RFInputPort;
		}

		private object GetRFSignalInput()
		{
			return RFSignalInput;
		}
		private object SetRFSignalInput(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				RFSignalInput = (RFSignalInput)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "RFSignalInput");
			}
			m_VariableSetterInProcess = false;
			return RFSignalInput;
		}

		private object GetIobCustomOutput()
		{
			return IobCustomOutput;
		}
		private object SetIobCustomOutput(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Only a boxed int passes the unboxing cast here; a boxed long or double is
				// rejected and reported the same way as a wrong type.
				IobCustomOutput = (int)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "IobCustomOutput");
			}
			m_VariableSetterInProcess = false;
			return IobCustomOutput;
		}

		private object GetMixerSetup()
		{
			return MixerSetup;
		}
		private object SetMixerSetup(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Changing the setup through the variables table does not update MixerSetupIFType.
				// Only GetNewMixerSetup sets both together.
				MixerSetup = (MixerSetup)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MixerSetup");
			}
			m_VariableSetterInProcess = false;
			return MixerSetup;
		}

		private object GetMixerSetupIFType()
		{
			return MixerSetupIFType;
		}
		private object SetMixerSetupIFType(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MixerSetupIFType = (IFTypes)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MixerSetupIFType");
			}
			m_VariableSetterInProcess = false;
			return MixerSetupIFType;
		}

		private object GetSystemResourcesLock()
		{
			return SystemResourcesLock;
		}
		private object SetSystemResourcesLock(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Guid is a value type, so a null nval throws while unboxing and the previous lock
				// is kept and returned.
				SystemResourcesLock = (Guid)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "SystemResourcesLock");
			}
			m_VariableSetterInProcess = false;
			return SystemResourcesLock;
		}

		private object GetTrigger1Out()
		{
			return Trigger1Out;
		}
		private object SetTrigger1Out(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger1Out = (TrigOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger1Out");
			}
			m_VariableSetterInProcess = false;
			return Trigger1Out;
		}

		private object GetTrigger1OutPolarity()
		{
			return Trigger1OutPolarity;
		}
		private object SetTrigger1OutPolarity(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Polarity handlers for triggers 1 to 4 and the PXI outputs all unbox to Slope in
				// the same way.
				Trigger1OutPolarity = (Slope)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger1OutPolarity");
			}
			m_VariableSetterInProcess = false;
			return Trigger1OutPolarity;
		}

		private object GetTrigger2Out()
		{
			return Trigger2Out;
		}
		private object SetTrigger2Out(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger2Out = (TrigOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger2Out");
			}
			m_VariableSetterInProcess = false;
			return Trigger2Out;
		}

		private object GetTrigger2OutPolarity()
		{
			return Trigger2OutPolarity;
		}
		private object SetTrigger2OutPolarity(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger2OutPolarity = (Slope)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger2OutPolarity");
			}
			m_VariableSetterInProcess = false;
			return Trigger2OutPolarity;
		}

		private object GetTrigger3Out()
		{
			return Trigger3Out;
		}
		private object SetTrigger3Out(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger3Out = (TrigOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger3Out");
			}
			m_VariableSetterInProcess = false;
			return Trigger3Out;
		}

		private object GetTrigger3OutPolarity()
		{
			return Trigger3OutPolarity;
		}
		private object SetTrigger3OutPolarity(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger3OutPolarity = (Slope)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger3OutPolarity");
			}
			m_VariableSetterInProcess = false;
			return Trigger3OutPolarity;
		}

		private object GetTrigger4Out()
		{
			return Trigger4Out;
		}
		private object SetTrigger4Out(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger4Out = (TrigOutMode)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger4Out");
			}
			m_VariableSetterInProcess = false;
			return Trigger4Out;
		}

		private object GetTrigger4OutPolarity()
		{
			return Trigger4OutPolarity;
		}
		private object SetTrigger4OutPolarity(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				Trigger4OutPolarity = (Slope)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "Trigger4OutPolarity");
			}
			m_VariableSetterInProcess = false;
			return Trigger4OutPolarity;
		}


        private object GetPxiAnaTriggerOut()
        {
            return PxiAnaTriggerOut;
        }
        private object SetPxiAnaTriggerOut(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                PxiAnaTriggerOut = (TrigOutMode)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiAnaTriggerOut");
            }
            m_VariableSetterInProcess = false;
            return PxiAnaTriggerOut;
        }

        private object GetPxiAnaTriggerOutPolarity()
        {
            return PxiAnaTriggerOutPolarity;
        }
        private object SetPxiAnaTriggerOutPolarity(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                PxiAnaTriggerOutPolarity = (Slope)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiAnaTriggerOutPolarity");
            }
            m_VariableSetterInProcess = false;
            return PxiAnaTriggerOutPolarity;
        }

        private object GetPxiAnaTriggerOutLine()
        {
            return PxiAnaTriggerOutLine;
        }
        private object SetPxiAnaTriggerOutLine(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                // The line number must arrive as a boxed int; the value is assigned without any
                // range check in this handler.
                PxiAnaTriggerOutLine = (int)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiAnaTriggerOutLine");
            }
            m_VariableSetterInProcess = false;
            return PxiAnaTriggerOutLine;
        }

        private object GetPxiSrcTriggerOut()
        {
            return PxiSrcTriggerOut;
        }
        private object SetPxiSrcTriggerOut(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                PxiSrcTriggerOut = (TrigOutMode)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiSrcTriggerOut");
            }
            m_VariableSetterInProcess = false;
            return PxiSrcTriggerOut;
        }

        private object GetPxiSrcTriggerOutPolarity()
        {
            return PxiSrcTriggerOutPolarity;
        }
        private object SetPxiSrcTriggerOutPolarity(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                PxiSrcTriggerOutPolarity = (Slope)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiSrcTriggerOutPolarity");
            }
            m_VariableSetterInProcess = false;
            return PxiSrcTriggerOutPolarity;
        }

        private object GetPxiSrcTriggerOutLine()
        {
            return PxiSrcTriggerOutLine;
        }
        private object SetPxiSrcTriggerOutLine(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                PxiSrcTriggerOutLine = (int)nval;
            }
            catch (Exception x)
            {
                ReportException(x, "PxiSrcTriggerOutLine");
            }
            m_VariableSetterInProcess = false;
            return PxiSrcTriggerOutLine;
        }


		private object GetUseRFPreselector()
		{
			return UseRFPreselector;
		}
		private object SetUseRFPreselector(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				UseRFPreselector = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "UseRFPreselector");
			}
			m_VariableSetterInProcess = false;
			return UseRFPreselector;
		}

		// API8960-996 amplitude correction stuff
		private object GetAmpcorApplyCorrections()
		{
			return AmpcorApplyCorrections;
		}

		private object SetAmpcorApplyCorrections(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorApplyCorrections = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorApplyCorrections");
			}
			m_VariableSetterInProcess = false;
			return AmpcorApplyCorrections;
		}

		private object GetAmpcorState()
		{
			return AmpcorState;
		}

		private object SetAmpcorState(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Casting to an array type accepts null, so a null nval is assigned to the
				// property rather than rejected. An object that is not a bool array throws and is
				// reported.
				AmpcorState = (bool[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorState");
			}
			m_VariableSetterInProcess = false;
			return AmpcorState;
		}

		private object GetAmpcorRfPort()
		{
			return AmpcorRfPort;
		}

		private object SetAmpcorRfPort(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// The element type must be RfCorrectionPort. The adapter variant below expects
				// MPAdapterRfCorrectionPort arrays instead, and the two are not interchangeable in
				// these casts.
				AmpcorRfPort = (RfCorrectionPort[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorRfPort");
			}
			m_VariableSetterInProcess = false;
			return AmpcorRfPort;
		}

		private object GetAmpcorRFIO1Device()
		{
			return AmpcorRFIO1Device;
		}

		private object SetAmpcorRFIO1Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorRFIO1Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorRFIO1Device");
			}
			m_VariableSetterInProcess = false;
			return AmpcorRFIO1Device;
		}

		private object GetAmpcorRFIO2Device()
		{
			return AmpcorRFIO2Device;
		}

		private object SetAmpcorRFIO2Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorRFIO2Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorRFIO2Device");
			}
			m_VariableSetterInProcess = false;
			return AmpcorRFIO2Device;
		}

		private object GetAmpcorRFIO3Device()
		{
			return AmpcorRFIO3Device;
		}

		private object SetAmpcorRFIO3Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorRFIO3Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorRFIO3Device");
			}
			m_VariableSetterInProcess = false;
			return AmpcorRFIO3Device;
		}

		private object GetAmpcorRFIO4Device()
		{
			return AmpcorRFIO4Device;
		}

		private object SetAmpcorRFIO4Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorRFIO4Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorRFIO4Device");
			}
			m_VariableSetterInProcess = false;
			return AmpcorRFIO4Device;
		}

        private object GetAmpcorRFIOHDDevice()
        {
            return AmpcorRFIOHDDevice;
        }

        private object SetAmpcorRFIOHDDevice(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                AmpcorRFIOHDDevice = (RfCorrectionRFIODevice[])nval;
            }
            catch (Exception x)
            {
                ReportException(x, "AmpcorRFIOHDDevice");
            }
            m_VariableSetterInProcess = false;
            return AmpcorRFIOHDDevice;
        }

        private object GetAmpcorRFIOFDDevice()
        {
            return AmpcorRFIOFDDevice;
        }

        private object SetAmpcorRFIOFDDevice(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                AmpcorRFIOFDDevice = (RfCorrectionRFIODevice[])nval;
            }
            catch (Exception x)
            {
                ReportException(x, "AmpcorRFIOFDDevice");
            }
            m_VariableSetterInProcess = false;
            return AmpcorRFIOFDDevice;
        }

		private object GetAmpcorFrequencyInterpolation()
		{
			return AmpcorFrequencyInterpolation;
		}

		private object SetAmpcorFrequencyInterpolation(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorFrequencyInterpolation = (EnumLogLin[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorFrequencyInterpolation");
			}
			m_VariableSetterInProcess = false;
			return AmpcorFrequencyInterpolation;
		}

		private object GetAmpcorX()
		{
			return AmpcorX;
		}

		private object SetAmpcorX(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// nval must be a List<double[]>. A List<double> or a jagged double array throws
				// and is reported, while null is accepted and assigned.
				AmpcorX = (List<double[]>)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorX");
			}
			m_VariableSetterInProcess = false;
			return AmpcorX;
		}

		private object GetAmpcorY()
		{
			return AmpcorY;
		}

		private object SetAmpcorY(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				AmpcorY = (List<double[]>)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "AmpcorY");
			}
			m_VariableSetterInProcess = false;
			return AmpcorY;
		}

		// MP Adapter Ampcor
		//==========================================================================================
		private object GetMPAdapterAmpcorApplyCorrections()
		{
			return MPAdapterAmpcorApplyCorrections;
		}

		private object SetMPAdapterAmpcorApplyCorrections(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// The adapter correction handlers repeat the same flag, cast, report and re-read
				// pattern for their own properties.
				MPAdapterAmpcorApplyCorrections = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorApplyCorrections");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorApplyCorrections;
		}

		private object GetMPAdapterAmpcorState()
		{
			return MPAdapterAmpcorState;
		}

		private object SetMPAdapterAmpcorState(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorState = (bool[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorState");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorState;
		}

		private object GetMPAdapterAmpcorRfPort()
		{
			return MPAdapterAmpcorRfPort;
		}

		private object SetMPAdapterAmpcorRfPort(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRfPort = (MPAdapterRfCorrectionPort[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRfPort");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRfPort;
		}

		private object GetMPAdapterAmpcorRFIO0Device()
		{
			return MPAdapterAmpcorRFIO0Device;
		}

		private object SetMPAdapterAmpcorRFIO0Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRFIO0Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRFIO0Device");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRFIO0Device;
		}

		private object GetMPAdapterAmpcorRFIO1Device()
		{
			return MPAdapterAmpcorRFIO1Device;
		}

		private object SetMPAdapterAmpcorRFIO1Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRFIO1Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRFIO1Device");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRFIO1Device;
		}

		private object GetMPAdapterAmpcorRFIO2Device()
		{
			return MPAdapterAmpcorRFIO2Device;
		}

		private object SetMPAdapterAmpcorRFIO2Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRFIO2Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRFIO2Device");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRFIO2Device;
		}

		private object GetMPAdapterAmpcorRFIO3Device()
		{
			return MPAdapterAmpcorRFIO3Device;
		}

		private object SetMPAdapterAmpcorRFIO3Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRFIO3Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRFIO3Device");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRFIO3Device;
		}

		private object GetMPAdapterAmpcorRFIO4Device()
		{
			return MPAdapterAmpcorRFIO4Device;
		}

		private object SetMPAdapterAmpcorRFIO4Device(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorRFIO4Device = (RfCorrectionRFIODevice[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorRFIO4Device");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorRFIO4Device;
		}

        private object GetMPAdapterAmpcorRFIO5Device()
        {
            return MPAdapterAmpcorRFIO5Device;
        }

        private object SetMPAdapterAmpcorRFIO5Device(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                MPAdapterAmpcorRFIO5Device = (RfCorrectionRFIODevice[])nval;
            }
            catch (Exception x)
            {
                ReportException(x, "MPAdapterAmpcorRFIO5Device");
            }
            m_VariableSetterInProcess = false;
            return MPAdapterAmpcorRFIO5Device;
        }

        private object GetMPAdapterAmpcorRFIO6Device()
        {
            return MPAdapterAmpcorRFIO6Device;
        }

        private object SetMPAdapterAmpcorRFIO6Device(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                MPAdapterAmpcorRFIO6Device = (RfCorrectionRFIODevice[])nval;
            }
            catch (Exception x)
            {
                ReportException(x, "MPAdapterAmpcorRFIO6Device");
            }
            m_VariableSetterInProcess = false;
            return MPAdapterAmpcorRFIO6Device;
        }

        private object GetMPAdapterAmpcorRFIO7Device()
        {
            return MPAdapterAmpcorRFIO7Device;
        }

        private object SetMPAdapterAmpcorRFIO7Device(object nval)
        {
            m_VariableSetterInProcess = true;
            try
            {
                MPAdapterAmpcorRFIO7Device = (RfCorrectionRFIODevice[])nval;
            }
            catch (Exception x)
            {
                ReportException(x, "MPAdapterAmpcorRFIO7Device");
            }
            m_VariableSetterInProcess = false;
            return MPAdapterAmpcorRFIO7Device;
        }

		private object GetMPAdapterAmpcorFrequencyInterpolation()
		{
			return MPAdapterAmpcorFrequencyInterpolation;
		}

		private object SetMPAdapterAmpcorFrequencyInterpolation(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorFrequencyInterpolation = (EnumLogLin[])nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorFrequencyInterpolation");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorFrequencyInterpolation;
		}

		private object GetMPAdapterAmpcorX()
		{
			return MPAdapterAmpcorX;
		}

		private object SetMPAdapterAmpcorX(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorX = (List<double[]>)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorX");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorX;
		}

		private object GetMPAdapterAmpcorY()
		{
			return MPAdapterAmpcorY;
		}

		private object SetMPAdapterAmpcorY(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterAmpcorY = (List<double[]>)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterAmpcorY");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterAmpcorY;
		}

		// This field enables/disables the 8962-80652 Multiport Adapter for multi-port input
		private object GetUseMPAdapter()
		{
			return UseMPAdapter;
		}

		private object SetUseMPAdapter(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				UseMPAdapter = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "UseMPAdapter");
			}
			m_VariableSetterInProcess = false;
			return UseMPAdapter;
		}
		
		// This field is the input port on the adapter
		private object GetMPAdapterInputPort()
		{
			return MPAdapterInputPort;
		}

		private object SetMPAdapterInputPort(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// nval must unbox to MultiportAdapterInputPort; other values throw and are
				// reported while the previous port is kept.
				MPAdapterInputPort = (MultiportAdapterInputPort)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterInputPort");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterInputPort;
		}
		
		// This field enables/disables the 8962-80652 Multiport Adapter Preamp for multi-port input
		private object GetMPAdapterPreamp()
		{
			return MPAdapterPreamp;
		}

		private object SetMPAdapterPreamp(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				MPAdapterPreamp = (bool)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "MPAdapterPreamp");
			}
			m_VariableSetterInProcess = false;
			return MPAdapterPreamp;
		}

		// For Service use only, put 8560E/EC Series  into service mode
		private object GetServiceLoMode()
		{
			return ServiceLoMode;
		}

		private object SetServiceLoMode(object nval)
		{
			m_VariableSetterInProcess = true;
			try
			{
				// Unboxes to ServiceLoModeType with the same flag and reporting as the other
				// handlers.
				ServiceLoMode = (ServiceLoModeType)nval;
			}
			catch (Exception x)
			{
				ReportException(x, "ServiceLoMode");
			}
			m_VariableSetterInProcess = false;
			return ServiceLoMode;
		}

		/// <summary>
		/// Writes one trace line under the category "SAInputOutputProperties" only when the shared
		/// switch is at Error level or higher; otherwise nothing is written. For example:
		/// "Exception while invoking Setter for AuxIFFreq:" followed by an indented line holding
		/// the exception message. Only the message is written, not the stack trace or inner
		/// exceptions.
		/// </summary>
		protected void ReportException(Exception ex, string propertyName)
		{
			string msg = string.Format("Exception while invoking Setter for {0}:\n  Message: {1}", propertyName, ex.Message);
			Trace.WriteLineIf(TraceSwitch.TraceError, msg, "SAInputOutputProperties");

		}

		/// <summary>
		/// Builds one line of comma-separated name=value pairs, prefixed by the instance number and
		/// the optional DebugName, for example "#2-Main: AnalogOut=...,AOConflict=False,...". Array
		/// and list values are formatted by their own ToString, which for arrays and List&lt;T&gt;
		/// gives the type name rather than the elements. Many labels are shortened forms of the
		/// property names, such as "Trig1OutPol".
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			sb.AppendFormat("#{0}", m_InstanceNumber);
			// The dash and name are added only when a name is set. An empty string still adds a
			// bare dash, giving "#2-: ".
			if (m_DebugName != null)
				sb.AppendFormat("-{0}", m_DebugName);
			sb.Append(": ");
			sb.AppendFormat("AnalogOut={0}", AnalogOut);
			sb.AppendFormat(",AOConflict={0}", AnalogOutConflict);
			sb.AppendFormat(",AuxIFFreq={0}", AuxIFFreq);
			sb.AppendFormat(",AuxIFOut={0}", AuxIFOut);
			sb.AppendFormat(",DCCoupled={0}", DCCoupled);
			sb.AppendFormat(",ExtRefLockBW={0}", ExternalReferenceFreqLockBW);
			sb.AppendFormat(",ExtRefFreq={0}", ExternalReferenceFrequency);
			sb.AppendFormat(",FreqRef={0}", FrequencyReferenceSource);
			sb.AppendFormat(",RfInpPort={0}", RFInputPort);
			sb.AppendFormat(",RFSigInput={0}", RFSignalInput);
			sb.AppendFormat(",IobCustomOutput={0}", IobCustomOutput);
			sb.AppendFormat(",Trig1Out={0}", Trigger1Out);
			sb.AppendFormat(",Trig1OutPol={0}", Trigger1OutPolarity);
			sb.AppendFormat(",Trig2Out={0}", Trigger2Out);
			sb.AppendFormat(",Trig2OutPol={0}", Trigger2OutPolarity);
			sb.AppendFormat(",Trig3Out={0}", Trigger3Out);
			sb.AppendFormat(",Trig3OutPol={0}", Trigger3OutPolarity);
			sb.AppendFormat(",Trig4Out={0}", Trigger4Out);
			sb.AppendFormat(",Trig4OutPol={0}", Trigger4OutPolarity);
			// The lock is shown as the first four and the last four hex digits of its GUID.
			sb.AppendFormat(",SysRes={0}", GuidToShortString(SystemResourcesLock));
			sb.AppendFormat(",MixerSetup={0}", MixerSetup.MixerID);
			sb.AppendFormat(",UseRFPreslector={0}", UseRFPreselector);
			sb.AppendFormat(",AmpcorApplyCorrections={0}", AmpcorApplyCorrections);
			sb.AppendFormat(",AmpcorState={0}", AmpcorState);
			sb.AppendFormat(",AmpcorRfPort={0}", AmpcorRfPort);
			sb.AppendFormat(",AmpcorRFIO1Device={0}", AmpcorRFIO1Device);
			sb.AppendFormat(",AmpcorRFIO2Device={0}", AmpcorRFIO2Device);
			sb.AppendFormat(",AmpcorFrequencyInterpolation={0}", AmpcorFrequencyInterpolation);
			sb.AppendFormat(",AmpcorX={0}", AmpcorX);
			sb.AppendFormat(",AmpcorY={0}", AmpcorY);

			// MPAdapter
			sb.AppendFormat(",MPAdapterAmpcorApplyCorrections={0}", MPAdapterAmpcorApplyCorrections);
			sb.AppendFormat(",MPAdapterAmpcorState={0}", MPAdapterAmpcorState);
			sb.AppendFormat(",MPAdapterAmpcorRfPort={0}", MPAdapterAmpcorRfPort);
			sb.AppendFormat(",MPAdapterAmpcorRFIO0Device={0}", MPAdapterAmpcorRFIO0Device);
			sb.AppendFormat(",MPAdapterAmpcorRFIO1Device={0}", MPAdapterAmpcorRFIO1Device);
			sb.AppendFormat(",MPAdapterAmpcorRFIO2Device={0}", MPAdapterAmpcorRFIO2Device);
			sb.AppendFormat(",MPAdapterAmpcorRFIO3Device={0}", MPAdapterAmpcorRFIO3Device);
			sb.AppendFormat(",MPAdapterAmpcorRFIO4Device={0}", MPAdapterAmpcorRFIO4Device);
            sb.AppendFormat(",MPAdapterAmpcorRFIO5Device={0}", MPAdapterAmpcorRFIO5Device);
            sb.AppendFormat(",MPAdapterAmpcorRFIO6Device={0}", MPAdapterAmpcorRFIO6Device);
            sb.AppendFormat(",MPAdapterAmpcorRFIO7Device={0}", MPAdapterAmpcorRFIO7Device);
			sb.AppendFormat(",MPAdapterAmpcorFrequencyInterpolation={0}", MPAdapterAmpcorFrequencyInterpolation);
			sb.AppendFormat(",MPAdapterAmpcorX={0}", MPAdapterAmpcorX);
			sb.AppendFormat(",MPAdapterAmpcorY={0}", MPAdapterAmpcorY);
			sb.AppendFormat(",UseMPAdapter={0}", UseMPAdapter);
			sb.AppendFormat(",MPAdapterInputPort={0}", MPAdapterInputPort);
			sb.AppendFormat(",MPAdapterPreamp={0}", MPAdapterPreamp);
			sb.AppendFormat(",ServiceLoMode={0}", ServiceLoMode);

            // The PXI trigger values and the HD and FD device arrays are appended after the
            // adapter settings rather than next to the related fields, so log parsers must not
            // assume grouping by topic.
            sb.AppendFormat(",PxiAnaTriggerOut={0}", PxiAnaTriggerOut);
            sb.AppendFormat(",PxiAnaTriggerOutPol={0}", PxiAnaTriggerOutPolarity);
            sb.AppendFormat(",PxiAnaTriggerOutLine={0}", PxiAnaTriggerOutLine);
            sb.AppendFormat(",PxiSrcTriggerOut={0}", PxiSrcTriggerOut);
            sb.AppendFormat(",PxiSrcTriggerOutPol={0}", PxiSrcTriggerOutPolarity);
            sb.AppendFormat(",PxiSrcTriggerOutLine={0}", PxiSrcTriggerOutLine);
            sb.AppendFormat(",AmpcorRFIOHDDevice={0}", AmpcorRFIOHDDevice);
            sb.AppendFormat(",AmpcorRFIOFDDevice={0}", AmpcorRFIOFDDevice);

			// MixerSetup.MixerID is read while the text is built, so the call fails if the
			// MixerSetup getter does not return a usable object.
			return sb.ToString();
		}

		#endregion

		#region Static Public and Private Methods

		/// <summary>
		/// This converts an enumerated value for the input coupling to its boolean equivalent.
		/// </summary>
		/// <returns>boolean equivalent of enum input</returns>
		public static bool ToBool(InputCoupling ic)
		{
			// AC maps to false and DC maps to true. Any other enum value falls through the switch
			// to the final return and also yields false.
			switch (ic)
			{
				case InputCoupling.AC:
					return false;
				case InputCoupling.DC:
					return true;
			}
			return false;
		}

		/// <summary>
		/// A non-empty measLocks always wins, and sysLocks is used only when measLocks equals
		/// Guid.Empty. Traced: sysLocks empty returns measLocks whatever it holds; sysLocks and
		/// measLocks both set returns measLocks; sysLocks set and measLocks empty returns sysLocks.
		/// </summary>
		public static Guid ResolveResourceHandles(Guid sysLocks, Guid measLocks, string debugName)
		{
			Guid resolvedGuid = Guid.Empty;
			// The first two branches return the same value. Only the last branch, reached when
			// measLocks equals Guid.Empty and sysLocks does not, returns sysLocks.
			if (sysLocks == Guid.Empty)
			{
				resolvedGuid = measLocks;
			}
			else if (measLocks != Guid.Empty)
			{
				resolvedGuid = measLocks;
			}
			else
			{
				resolvedGuid = sysLocks;
			}

			return resolvedGuid;
		}
		/// <summary>
		/// Formats the GUID with "N" (32 hex digits, no hyphens) and keeps the first and last four,
		/// giving an 11-character string such as "1a2b...9f0e". Different GUIDs can share the same
		/// short form, so it is for display only.
		/// </summary>
		public static string GuidToShortString(Guid guid)
		{
			string s = guid.ToString("N");
			// The two substrings need at least four characters; the "N" format always supplies 32.
			return s.Substring(0, 4) + "..." + s.Substring(s.Length - 4);
		}

		/// <summary>
		/// This determines the effective analog output modeby resolving the output mode with the conflict flag
		/// </summary>
		/// <param name="analogOut">RF output mode</param>
		/// <param name="analogOutConflict">RF output conflict flag</param>
		/// <param name="debugName">debug name</param>
		/// <returns>Analog output mode</returns>
		public static AnalogOutMode ResolveAnalogOut(AnalogOutMode analogOut, bool analogOutConflict, string debugName)
		{
			// Starts from the requested mode and overrides it only when the conflict flag is set.
			// For example (mode M, true) gives NotOutput and (mode M, false) gives M.
			AnalogOutMode ret = analogOut;
			if (analogOutConflict)
				ret = AnalogOutMode.NotOutput;
			return ret;
		}


		#endregion
	}
} // Namespace
