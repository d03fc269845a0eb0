/*
 * Holds the input and output settings grouped under the "SA Inputs" and "SA Outputs" categories,
 * such as Trigger1Out, RFInputPort, the Ampcor and MPAdapter correction tables and MixerSetup, in
 * one SAInputOutputSpec value, and exposes each member as an override of the base class's
 * properties. Every setter other than Dirty's compares the new value with the stored one. Only
 * when they differ does it store the value and call PropertyChanged, which raises the dirty flag
 * and, when info tracing is on, builds a column-aligned change message. RFInputPort also consults
 * the platform database held in the variables collection, and it can raise the flag on a read or
 * on an unchanged write. DataStore replaces the whole spec at once: SpecsEqual decides whether
 * anything changed, and SpecToString supplies the traced value. The constructors build a fresh
 * spec and then call CopySystemParameterValues and SetupVariables, in that order.
 */
using System;
using Agilent.SA.Types;
using Agilent.SAPhysics.ExternalMixing;

namespace Agilent.SA.MAC
{
	/// <summary>
	/// The settings state lives in m_parms and m_dirty. DebugName, m_InstanceNumber and the three
	/// in-process flags are not declared here; they are used as members inherited from
	/// SAInputOutputPropertiesBase.
	/// </summary>
	public class SAInputOutputProperties : SAInputOutputPropertiesBase
	{

		/// <summary>
		/// The single store behind every settings property. The setters read and write its members
		/// in place, the DataStore setter replaces it wholesale, and SpecsEqual compares it member
		/// by member.
		/// </summary>
		private SAInputOutputSpec m_parms;
        /// <summary>
        /// PropertyChanged sets this on any real change, and RFInputPort sets it under its
        /// half-duplex NOM condition. Nothing in this class clears it except an explicit assignment
        /// of false through the Dirty property.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// The variables collection passed to the constructor, which may be null. When it is null,
        /// the PlatformDatabase lookups in the constructor and in RFInputPort are skipped entirely.
        /// </summary>
        private IVariables m_Variables = null;
		/// <summary>
		/// The platform database captured once at construction. It stays null when there are no
		/// variables, no PlatformDatabase entry, or an entry whose Value is not a Hashtable,
		/// because the as cast yields null instead of throwing.
		/// </summary>
		private System.Collections.Hashtable m_Pdb= null;

		/// <summary>
		/// Static, so every instance shares it: it is the width the "#n-name: " prefix is padded
		/// to. It grows whenever a longer prefix is seen and never shrinks.
		/// </summary>
		protected static int m_MinNameClauseLen = 17;
		/// <summary>
		/// Static column width for the prefix plus the "X changed to Y, " text. Like the prefix
		/// width it only grows, so later messages line up with the longest one seen so far by any
		/// instance.
		/// </summary>
		protected static int m_MinNamePlusChangeClauseLen = 65;
		

		#region Constructors

	    /// <summary>
	    /// Chains to the main constructor with no variables and no debug name, so m_Variables and
	    /// m_Pdb stay null.
	    /// </summary>
	    public SAInputOutputProperties() : this(null,null)
        {		
			// This runs after the chained constructor has finished, including
			// CopySystemParameterValues and SetupVariables. It therefore replaces whatever
			// MixerSetup those calls left in m_parms with a new default one; the same holds in the
			// two constructors below.
			m_parms.MixerSetup = new MixerSetup();


        }

		/// <summary>
		/// Debug name only. The name shows up in the prefix built by PrintPropertyChangedMsg.
		/// </summary>
		public SAInputOutputProperties(string debugName) : this(null,debugName)
		{		
			m_parms.MixerSetup = new MixerSetup();


		}

        /// <summary>
        /// Variables without a debug name, so DebugName keeps whatever value the base class gives
        /// it.
        /// </summary>
        public SAInputOutputProperties(IVariables variables) : this(variables, null)
        {		
			m_parms.MixerSetup = new MixerSetup();


        }
		/// <summary>
		/// The main constructor; every other constructor chains here. m_parms, m_Variables and
		/// m_Pdb are all assigned before CopySystemParameterValues and SetupVariables run, so both
		/// calls see them already set.
		/// </summary>
		public SAInputOutputProperties(IVariables variables, string debugName)
		{
			// A fresh spec whose members start at SAInputOutputSpec's defaults; the mixer setup is
			// then created explicitly on the next line.
			m_parms = new SAInputOutputSpec();
			m_parms.MixerSetup = new MixerSetup();

			// A null name leaves DebugName untouched rather than overwriting it with null.
			if (debugName != null)
			{
				this.DebugName = debugName;
			}

			m_Variables = variables;

			// A null collection skips the database lookup, leaving m_Pdb null.
			if (m_Variables != null)
			{
				// Contains is checked first, so a missing PlatformDatabase entry is never indexed.
				if(m_Variables.Contains("PlatformDatabase"))
				{
					m_Pdb = m_Variables["PlatformDatabase"].Value as System.Collections.Hashtable;	
				}
			}

			// Called only once m_parms, m_Variables and m_Pdb are in place, and before
			// SetupVariables.
			CopySystemParameterValues();

			// Receives the constructor argument unchanged, which may be null.
			SetupVariables(variables);
	

		}		
		#endregion Constructors

		#region Instance Properties

		/// <summary>			
		/// Gets or sets a value for SA Input/Output Status
		/// </summary>
		[System.ComponentModel.Category("SA Input/Output Status")]
		public override bool Dirty
		{
			get 
			{ 
				return this.m_dirty; 
			}
			// Assigning Dirty does not go through PropertyChanged, so it neither checks for a
			// change nor traces. It is the only way shown here to clear the flag back to false.
			set 
			{ 
				this.m_dirty = value; 
			}
		}

		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override AnalogOutMode AnalogOut
		{
			get 
			{ 
				return this.m_parms.AnalogOut; 
			}
			set 
			{ 
				// This is the pattern of the plain setters below. Only a value that differs from
				// the stored one is written and reported, so assigning the current value leaves
				// Dirty as it was.
				if (this.m_parms.AnalogOut != value)
				{
					this.m_parms.AnalogOut = value; 
					PropertyChanged("AnalogOut",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override bool AnalogOutConflict
		{
			get 
			{ 
				return this.m_parms.AnalogOutConflict; 
			}
			set 
			{ 
				if (this.m_parms.AnalogOutConflict != value)
				{
					this.m_parms.AnalogOutConflict = value; 
					PropertyChanged("AnalogOutConflict",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override double AuxIFFreq
		{
			get 
			{ 
				return this.m_parms.AuxIFFreq; 
			}
			set 
			{ 
				// Exact double comparison: 1.0 and 1.0000001 count as a change. NaN never equals
				// itself, so assigning NaN reports a change on every assignment, even when NaN is
				// already stored.
				if (this.m_parms.AuxIFFreq != value)
				{
					this.m_parms.AuxIFFreq = value; 
					PropertyChanged("AuxIFFreq",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override AuxIFOutMode AuxIFOut
		{
			get 
			{ 
				return this.m_parms.AuxIFOut; 
			}
			set 
			{ 
				if (this.m_parms.AuxIFOut != value)
				{
					this.m_parms.AuxIFOut = value; 
					PropertyChanged("AuxIFOut",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool DCCoupled
		{
			get 
			{ 
				return this.m_parms.DCCoupled; 
			}
			set 
			{ 
				if (this.m_parms.DCCoupled != value)
				{
					this.m_parms.DCCoupled = value; 
					PropertyChanged("DCCoupled",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override ExtRefLockBwType ExternalReferenceFreqLockBW
		{
			get 
			{ 
				return this.m_parms.ExternalReferenceFreqLockBW; 
			}
			set 
			{ 
				if (this.m_parms.ExternalReferenceFreqLockBW != value)
				{
					this.m_parms.ExternalReferenceFreqLockBW = value; 
					PropertyChanged("ExternalReferenceFreqLockBW",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override double ExternalReferenceFrequency
		{
			get 
			{ 
				return this.m_parms.ExternalReferenceFrequency; 
			}
			set 
			{ 
				// Same exact comparison as AuxIFFreq; no tolerance or range check is applied
				// before storing.
				if (this.m_parms.ExternalReferenceFrequency != value)
				{
					this.m_parms.ExternalReferenceFrequency = value; 
					PropertyChanged("ExternalReferenceFrequency",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override ReferenceOscillator FrequencyReferenceSource
		{
			get 
			{ 
				return this.m_parms.FrequencyReferenceSource; 
			}
			set 
			{ 
				if (this.m_parms.FrequencyReferenceSource != value)
				{
					this.m_parms.FrequencyReferenceSource = value; 
					PropertyChanged("FrequencyReferenceSource",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override RfInputPort RFInputPort
		{
			get 
			{ 
				// The database is looked up again on every read instead of using the cached m_Pdb.
				// A PlatformDatabase entry added or replaced after construction is therefore seen
				// here.
				System.Collections.Hashtable pdb = null;

				if (m_Variables != null)
				{
					if(m_Variables.Contains("PlatformDatabase"))
					{
						pdb = m_Variables["PlatformDatabase"].Value as System.Collections.Hashtable;	
					}
				}

				if(pdb != null)
				{
					// All three conditions must hold: the license utility reports the MXA product
					// family, the database says half-duplex RF I/O is available, and the stored
					// port is NOM. m_dirty is then set directly, without PropertyChanged, so no
					// trace message is built.
					if (Utils.LicenseUtil.InstrumentProductFamily == Keysight.SA.InstConfInterfaces.ProductFamilyEnum.MXA &&
					    Utils.IoUtils.HalfDuplexRFIOAvailable(pdb) && this.m_parms.RFInputPort == RfInputPort.NOM )
					{
						m_dirty = true;
					}
				}					

				// The returned port is never altered by the check above; only the dirty flag can
				// change during a read.
				return this.m_parms.RFInputPort; 
			}
			set 
			{ 
				// The usual change check comes first. The database condition below is evaluated
				// whatever the outcome of this comparison.
				if (this.m_parms.RFInputPort != value)
				{
					this.m_parms.RFInputPort = value; 
					PropertyChanged("RFInputPort",value); 
				}

				// Fetched independently of the getter's lookup and of m_Pdb, with the same null
				// and type handling.
				System.Collections.Hashtable pdb = null;

				if (m_Variables != null)
				{
					if(m_Variables.Contains("PlatformDatabase"))
					{
						pdb = m_Variables["PlatformDatabase"].Value as System.Collections.Hashtable;	
					}
				}

				if(pdb != null)
				{
					// The same three-way condition as the getter, but tested against the incoming
					// value. Assigning NOM therefore marks Dirty even when NOM was already stored,
					// while any other port relies only on the change check above.
					if (Utils.LicenseUtil.InstrumentProductFamily == Keysight.SA.InstConfInterfaces.ProductFamilyEnum.MXA &&
						Utils.IoUtils.HalfDuplexRFIOAvailable(pdb) && value == RfInputPort.NOM)
					{
						m_dirty = true;
					}
				}					
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override RFSignalInput RFSignalInput
		{
			get 
			{ 
				return this.m_parms.RFSignalInput; 
			}
			set 
			{ 
				if (this.m_parms.RFSignalInput != value)
				{
					this.m_parms.RFSignalInput = value; 
					PropertyChanged("RFSignalInput",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override int IobCustomOutput
		{
			get 
			{ 
				return this.m_parms.IobCustomOutput; 
			}
			// Any int is accepted, including zero and negatives; no range check is made before
			// storing.
			set 
			{ 
				if (this.m_parms.IobCustomOutput != value)
				{
					this.m_parms.IobCustomOutput = value; 
					PropertyChanged("IobCustomOutput",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override MixerSetup MixerSetup
		{
			get 
			{ 
				return this.m_parms.MixerSetup; 
			}
			set 
			{ 
				// Whatever != means for MixerSetup decides whether a replacement counts as a
				// change.
				if (this.m_parms.MixerSetup != value)
				{
					this.m_parms.MixerSetup = value; 
					PropertyChanged("MixerSetup",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override Agilent.Physics.IFTypes MixerSetupIFType
		{
			get 
			{ 
				return this.m_parms.MixerSetupIFType; 
			}
			set 
			{ 
				if (this.m_parms.MixerSetupIFType != value)
				{
					this.m_parms.MixerSetupIFType = value; 
					PropertyChanged("MixerSetupIFType",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override Guid SystemResourcesLock
		{
			get 
			{ 
				return this.m_parms.SystemResourcesLock; 
			}
			set 
			{ 
				if (this.m_parms.SystemResourcesLock != value)
				{
					this.m_parms.SystemResourcesLock = value; 
					// Guid compares by value. The trace receives the GuidToShortString form
					// instead of the Guid itself.
					PropertyChanged("SystemResourcesLock",GuidToShortString(value)); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool UseRFPreselector
		{
			get 
			{ 
				return this.m_parms.useRFPreselector; 
			}
			set 
			{ 
				// Backed by the lower-case spec member useRFPreselector, the same name SpecsEqual
				// and SpecToString use.
				if (this.m_parms.useRFPreselector != value)
				{
					this.m_parms.useRFPreselector = value; 
					PropertyChanged("UseRFPreselector",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode Trigger1Out
		{
			get 
			{ 
				return m_parms.Trigger1Out; 
			}
			set 
			{ 
				// The trigger output and polarity pairs that follow all use the plain change-check
				// pattern, with no cross-checks between Out and Polarity.
				if (this.m_parms.Trigger1Out != value)
				{
					this.m_parms.Trigger1Out = value; 
					PropertyChanged("Trigger1Out",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope Trigger1OutPolarity
		{
			get 
			{ 
				return this.m_parms.Trigger1OutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.Trigger1OutPolarity != value)
				{
					this.m_parms.Trigger1OutPolarity = value; 
					PropertyChanged("Trigger1OutPolarity",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode Trigger2Out
		{
			get 
			{ 
				return this.m_parms.Trigger2Out; 
			}
			set 
			{ 
				if (this.m_parms.Trigger2Out != value)
				{
					this.m_parms.Trigger2Out = value; 
					PropertyChanged("Trigger2Out",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope Trigger2OutPolarity
		{
			get 
			{ 
				return this.m_parms.Trigger2OutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.Trigger2OutPolarity != value)
				{
					this.m_parms.Trigger2OutPolarity = value; 
					PropertyChanged("Trigger2OutPolarity",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode Trigger3Out
		{
			get 
			{ 
				return this.m_parms.Trigger3Out; 
			}
			set 
			{ 
				if (this.m_parms.Trigger3Out != value)
				{
					this.m_parms.Trigger3Out = value; 
					PropertyChanged("Trigger3Out",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope Trigger3OutPolarity
		{
			get 
			{ 
				return this.m_parms.Trigger3OutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.Trigger3OutPolarity != value)
				{
					this.m_parms.Trigger3OutPolarity = value; 
					PropertyChanged("Trigger3OutPolarity",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode Trigger4Out
		{
			get 
			{ 
				return this.m_parms.Trigger4Out; 
			}
			set 
			{ 
				if (this.m_parms.Trigger4Out != value)
				{
					this.m_parms.Trigger4Out = value; 
					PropertyChanged("Trigger4Out",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope Trigger4OutPolarity
		{
			get 
			{ 
				return this.m_parms.Trigger4OutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.Trigger4OutPolarity != value)
				{
					this.m_parms.Trigger4OutPolarity = value; 
					PropertyChanged("Trigger4OutPolarity",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode PxiAnaTriggerOut
		{
			get 
			{ 
				return this.m_parms.PxiAnaTriggerOut; 
			}
			set 
			{ 
				if (this.m_parms.PxiAnaTriggerOut != value)
				{
					this.m_parms.PxiAnaTriggerOut = value; 
					PropertyChanged("PxiAnaTriggerOut",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope PxiAnaTriggerOutPolarity
		{
			get 
			{ 
				return this.m_parms.PxiAnaTriggerOutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.PxiAnaTriggerOutPolarity != value)
				{
					this.m_parms.PxiAnaTriggerOutPolarity = value; 
					PropertyChanged("PxiAnaTriggerOutPolarity",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override int PxiAnaTriggerOutLine
		{
			get 
			{ 
				return this.m_parms.PxiAnaTriggerOutLine; 
			}
			set 
			{ 
				// Any int line number is accepted unchecked, as with PxiSrcTriggerOutLine below.
				if (this.m_parms.PxiAnaTriggerOutLine != value)
				{
					this.m_parms.PxiAnaTriggerOutLine = value; 
					PropertyChanged("PxiAnaTriggerOutLine",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override TrigOutMode PxiSrcTriggerOut
		{
			get 
			{ 
				return this.m_parms.PxiSrcTriggerOut; 
			}
			set 
			{ 
				if (this.m_parms.PxiSrcTriggerOut != value)
				{
					this.m_parms.PxiSrcTriggerOut = value; 
					PropertyChanged("PxiSrcTriggerOut",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override Slope PxiSrcTriggerOutPolarity
		{
			get 
			{ 
				return this.m_parms.PxiSrcTriggerOutPolarity; 
			}
			set 
			{ 
				if (this.m_parms.PxiSrcTriggerOutPolarity != value)
				{
					this.m_parms.PxiSrcTriggerOutPolarity = value; 
					PropertyChanged("PxiSrcTriggerOutPolarity",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Outputs
		/// </summary>
		[System.ComponentModel.Category("SA Outputs")]
		public override int PxiSrcTriggerOutLine
		{
			get 
			{ 
				return this.m_parms.PxiSrcTriggerOutLine; 
			}
			set 
			{ 
				if (this.m_parms.PxiSrcTriggerOutLine != value)
				{
					this.m_parms.PxiSrcTriggerOutLine = value; 
					PropertyChanged("PxiSrcTriggerOutLine",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool AmpcorApplyCorrections
		{
			get 
			{ 
				return this.m_parms.AmpcorApplyCorrections; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorApplyCorrections != value)
				{
					this.m_parms.AmpcorApplyCorrections = value; 
					PropertyChanged("AmpcorApplyCorrections",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override bool[] AmpcorState
		{
			get 
			{ 
				return this.m_parms.AmpcorState; 
			}
			set 
			{ 
				// Arrays compare by reference. Editing an element of the array returned by the
				// getter changes the stored settings without raising Dirty; only assigning a
				// different array instance counts as a change.
				if (this.m_parms.AmpcorState != value)
				{
					this.m_parms.AmpcorState = value; 
					PropertyChanged("AmpcorState",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionPort[] AmpcorRfPort
		{
			get 
			{ 
				return this.m_parms.AmpcorRfPort; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRfPort != value)
				{
					this.m_parms.AmpcorRfPort = value; 
					PropertyChanged("AmpcorRfPort",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIO1Device
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIO1Device; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIO1Device != value)
				{
					this.m_parms.AmpcorRFIO1Device = value; 
					PropertyChanged("AmpcorRFIO1Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIO2Device
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIO2Device; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIO2Device != value)
				{
					this.m_parms.AmpcorRFIO2Device = value; 
					PropertyChanged("AmpcorRFIO2Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIO3Device
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIO3Device; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIO3Device != value)
				{
					this.m_parms.AmpcorRFIO3Device = value; 
					PropertyChanged("AmpcorRFIO3Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIO4Device
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIO4Device; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIO4Device != value)
				{
					this.m_parms.AmpcorRFIO4Device = value; 
					PropertyChanged("AmpcorRFIO4Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIOHDDevice
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIOHDDevice; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIOHDDevice != value)
				{
					this.m_parms.AmpcorRFIOHDDevice = value; 
					PropertyChanged("AmpcorRFIOHDDevice",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] AmpcorRFIOFDDevice
		{
			get 
			{ 
				return this.m_parms.AmpcorRFIOFDDevice; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorRFIOFDDevice != value)
				{
					this.m_parms.AmpcorRFIOFDDevice = value; 
					PropertyChanged("AmpcorRFIOFDDevice",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override EnumLogLin[] AmpcorFrequencyInterpolation
		{
			get 
			{ 
				return this.m_parms.AmpcorFrequencyInterpolation; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorFrequencyInterpolation != value)
				{
					this.m_parms.AmpcorFrequencyInterpolation = value; 
					PropertyChanged("AmpcorFrequencyInterpolation",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override System.Collections.Generic.List<double[]> AmpcorX
		{
			get 
			{ 
				return this.m_parms.AmpcorX; 
			}
			set 
			{ 
				// The same reference rule applies to the List<double[]>: adding a point to the
				// returned list, or editing one of its arrays, is not seen as a change.
				if (this.m_parms.AmpcorX != value)
				{
					this.m_parms.AmpcorX = value; 
					PropertyChanged("AmpcorX",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override System.Collections.Generic.List<double[]> AmpcorY
		{
			get 
			{ 
				return this.m_parms.AmpcorY; 
			}
			set 
			{ 
				if (this.m_parms.AmpcorY != value)
				{
					this.m_parms.AmpcorY = value; 
					PropertyChanged("AmpcorY",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool MPAdapterAmpcorApplyCorrections
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorApplyCorrections; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorApplyCorrections != value)
				{
					this.m_parms.MPAdapterAmpcorApplyCorrections = value; 
					PropertyChanged("MPAdapterAmpcorApplyCorrections",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override bool[] MPAdapterAmpcorState
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorState; 
			}
			set 
			{ 
				// The multiport adapter tables follow the same reference rule as the Ampcor tables
				// above.
				if (this.m_parms.MPAdapterAmpcorState != value)
				{
					this.m_parms.MPAdapterAmpcorState = value; 
					PropertyChanged("MPAdapterAmpcorState",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override MPAdapterRfCorrectionPort[] MPAdapterAmpcorRfPort
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRfPort; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRfPort != value)
				{
					this.m_parms.MPAdapterAmpcorRfPort = value; 
					PropertyChanged("MPAdapterAmpcorRfPort",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO0Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO0Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO0Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO0Device = value; 
					PropertyChanged("AmpcorRFIO0Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO1Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO1Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO1Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO1Device = value; 
					PropertyChanged("AmpcorRFIO1Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO2Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO2Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO2Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO2Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO2Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO3Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO3Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO3Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO3Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO3Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO4Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO4Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO4Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO4Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO4Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO5Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO5Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO5Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO5Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO5Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO6Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO6Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO6Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO6Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO6Device",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO7Device
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorRFIO7Device; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorRFIO7Device != value)
				{
					this.m_parms.MPAdapterAmpcorRFIO7Device = value; 
					PropertyChanged("MPAdapterAmpcorRFIO7Device",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override EnumLogLin[] MPAdapterAmpcorFrequencyInterpolation
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorFrequencyInterpolation; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorFrequencyInterpolation != value)
				{
					this.m_parms.MPAdapterAmpcorFrequencyInterpolation = value; 
					PropertyChanged("MPAdapterAmpcorFrequencyInterpolation",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override System.Collections.Generic.List<double[]> MPAdapterAmpcorX
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorX; 
			}
			set 
			{ 
				// Assigning a new list that holds the same values still counts as a change and
				// raises Dirty.
				if (this.m_parms.MPAdapterAmpcorX != value)
				{
					this.m_parms.MPAdapterAmpcorX = value; 
					PropertyChanged("MPAdapterAmpcorX",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		public override System.Collections.Generic.List<double[]> MPAdapterAmpcorY
		{
			get 
			{ 
				return this.m_parms.MPAdapterAmpcorY; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterAmpcorY != value)
				{
					this.m_parms.MPAdapterAmpcorY = value; 
					PropertyChanged("MPAdapterAmpcorY",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool UseMPAdapter
		{
			get 
			{ 
				return this.m_parms.UseMPAdapter; 
			}
			set 
			{ 
				// A plain flag setter; it does not touch MPAdapterInputPort or MPAdapterPreamp,
				// which are set independently.
				if (this.m_parms.UseMPAdapter != value)
				{
					this.m_parms.UseMPAdapter = value; 
					PropertyChanged("UseMPAdapter",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override MultiportAdapterInputPort MPAdapterInputPort
		{
			get 
			{ 
				return this.m_parms.MPAdapterInputPort; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterInputPort != value)
				{
					this.m_parms.MPAdapterInputPort = value; 
					PropertyChanged("MPAdapterInputPort",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override bool MPAdapterPreamp
		{
			get 
			{ 
				return this.m_parms.MPAdapterPreamp; 
			}
			set 
			{ 
				if (this.m_parms.MPAdapterPreamp != value)
				{
					this.m_parms.MPAdapterPreamp = value; 
					PropertyChanged("MPAdapterPreamp",value); 
				}
			}
		}
		
		/// <summary>			
		/// Gets or sets a value for SA Inputs
		/// </summary>
		[System.ComponentModel.Category("SA Inputs")]
		public override ServiceLoModeType ServiceLoMode
		{
			get 
			{ 
				return this.m_parms.ServiceLoMode; 
			}
			set 
			{ 
				if (this.m_parms.ServiceLoMode != value)
				{
					this.m_parms.ServiceLoMode = value; 
					PropertyChanged("ServiceLoMode",value); 
				}
			}
		}

		/// <summary>			
		/// Gets or sets a value for SA Input/Output Data Struct
		/// </summary>
		[System.ComponentModel.Category("SA Input/Output Data Struct")]
		public SAInputOutputSpec DataStore
		{
			get
			{
				return m_parms;
			}
			set 
			{ 
				// SpecsEqual decides whether anything changed, so array and list members replaced
				// by new instances with equal contents still count as different. The mixer members
				// checked there but not exposed as properties here also take part.
				if(!SpecsEqual(m_parms,value))	
				{
					m_parms=value;
					// Traces only the first 24 characters of SpecToString followed by "...".
					// SpecToString joins 58 values with 57 commas, so its output is always long
					// enough for Substring(0,24).
					PropertyChanged("DataStore", ((SAInputOutputProperties.SpecToString(m_parms)).Substring(0,24))+"...");
				}
			} 
		}

		/// <summary>
		/// called when a settable property has been changed.
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		/// </summary>
		
		protected virtual void PropertyChanged(string propertyName, object value)
		{
			//set dirty flag
			m_dirty = true;			
			
			// Dirty is set before this test, so it is raised whether or not tracing is enabled. An
			// override that does not call this version leaves Dirty unset unless it assigns the
			// flag itself.
			if (TraceSwitch.TraceInfo)
			{
				this.PrintPropertyChangedMsg(propertyName, value);
			}
		}

		/// <summary>
		/// builds a string that identifies the property changed, the value it
		/// changed to, and the flags used for internal processing.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		protected virtual void PrintPropertyChangedMsg(string propertyName, object value)
		{
			//playing benevolent prefix games with names.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			// The prefix is "#" plus the instance number, then "-" and DebugName when a name is
			// set, then ": ". For instance 3 with no name that gives "#3: ", which is 4 characters
			// long.
			sb.AppendFormat("#{0}",m_InstanceNumber);
			if (this.DebugName != null)
			{
				sb.AppendFormat("-{0}",this.DebugName);
			}
			sb.Append(": ");


			// Widens the shared prefix column when this prefix is longer. "#3: " is padded with 13
			// spaces to the default 17, whereas a 20-character prefix raises the width to 20 for
			// every later message from every instance.
			if (sb.Length>m_MinNameClauseLen)
				m_MinNameClauseLen= sb.Length;

			while (sb.Length<m_MinNameClauseLen)
			{	
				sb.Append(" ");
			}				
			
			// The value is formatted with its ToString, so arrays and lists appear as their type
			// names rather than their contents.
			sb.AppendFormat("{0} changed to {1}, ",propertyName,value);
			// The second column grows the same way from its default of 65, so the flags part
			// starts at one column across all messages.
			if (sb.Length>m_MinNamePlusChangeClauseLen)
				m_MinNamePlusChangeClauseLen= sb.Length;
			while (sb.Length<m_MinNamePlusChangeClauseLen)
			{	
				sb.Append(" ");
			}
			// Each in-process flag prints as T or F. When only m_CopySystemParamsInProcess is
			// true, this gives "flags: copy=T, apply=F, variable=F".
			sb.AppendFormat("flags: copy={0}, apply={1}, variable={2}",this.m_CopySystemParamsInProcess?"T":"F",this.m_ApplySettingsInProcess?"T":"F",this.m_VariableSetterInProcess?"T":"F");
		}
		/// <summary>
		/// Appends the dirty flag to the base class's text, so the result ends in ",Dirty=True" or
		/// ",Dirty=False".
		/// </summary>
		public override string ToString()
		{
			return base.ToString()+string.Format(",Dirty={0}",this.m_dirty);
		}

		/// <summary>
		/// Compares two specs member by member and returns false at the first difference, or true
		/// only when every member listed matches. Enum, bool, int, double and Guid members compare
		/// by value. Array and List&lt;double[]&gt; members compare by reference, because neither
		/// type overrides ==. MixerSetupIFType and the mixer members MixerSelection through
		/// UserIFFreq are included even though this class exposes no property for the latter.
		/// </summary>
		public static bool SpecsEqual(SAInputOutputSpec specA, SAInputOutputSpec specB)
		{
			if(specA.AnalogOut != specB.AnalogOut)
			{
				return false;
			}
			if(specA.AnalogOutConflict != specB.AnalogOutConflict)
			{
				return false;
			}
			// Exact double equality, so values differing in the last bit are unequal and a NaN on
			// either side makes the specs unequal.
			if(specA.AuxIFFreq != specB.AuxIFFreq)
			{
				return false;
			}
			if(specA.AuxIFOut != specB.AuxIFOut)
			{
				return false;
			}
			if(specA.DCCoupled != specB.DCCoupled)
			{
				return false;
			}
			if(specA.ExternalReferenceFreqLockBW != specB.ExternalReferenceFreqLockBW)
			{
				return false;
			}
			if(specA.ExternalReferenceFrequency != specB.ExternalReferenceFrequency)
			{
				return false;
			}
			if(specA.FrequencyReferenceSource != specB.FrequencyReferenceSource)
			{
				return false;
			}
			if(specA.RFInputPort != specB.RFInputPort)
			{
				return false;
			}
			if(specA.RFSignalInput != specB.RFSignalInput)
			{
				return false;
			}
			if(specA.IobCustomOutput != specB.IobCustomOutput)
			{
				return false;
			}
			if(specA.MixerSetup != specB.MixerSetup)
			{
				return false;
			}
			if(specA.MixerSetupIFType != specB.MixerSetupIFType)
			{
				return false;
			}
			// These mixer members have no matching property in this class. A spec assigned through
			// DataStore that differs only here still counts as changed and raises Dirty.
			if(specA.MixerSelection != specB.MixerSelection)
			{
				return false;
			}
			if(specA.Harmonic != specB.Harmonic)
			{
				return false;
			}
			if(specA.LoDoubler != specB.LoDoubler)
			{
				return false;
			}
			if(specA.MixerBias != specB.MixerBias)
			{
				return false;
			}
			if(specA.CableIFLoss != specB.CableIFLoss)
			{
				return false;
			}
			if(specA.MixerIFPath != specB.MixerIFPath)
			{
				return false;
			}
			if(specA.UserIFFreq != specB.UserIFFreq)
			{
				return false;
			}
			// Guid equality is by value, so two specs holding the same lock Guid match here.
			if(specA.SystemResourcesLock != specB.SystemResourcesLock)
			{
				return false;
			}
			
			if(specA.Trigger1Out != specB.Trigger1Out)
			{
				return false;
			}
			if(specA.Trigger1OutPolarity != specB.Trigger1OutPolarity)
			{
				return false;
			}
			if(specA.Trigger2Out != specB.Trigger2Out)
			{
				return false;
			}
			if(specA.Trigger2OutPolarity != specB.Trigger2OutPolarity)
			{
				return false;
			}
			if(specA.Trigger3Out != specB.Trigger3Out)
			{
				return false;
			}
			if(specA.Trigger3OutPolarity != specB.Trigger3OutPolarity)
			{
				return false;
			}
			if(specA.Trigger4Out != specB.Trigger4Out)
			{
				return false;
			}
			if(specA.Trigger4OutPolarity != specB.Trigger4OutPolarity)
			{
				return false;
			}

			if(specA.useRFPreselector != specB.useRFPreselector)
			{
				return false;
			}

			if( specA.AmpcorApplyCorrections != specB.AmpcorApplyCorrections)
			{
				return false;
			}
			// Reference comparison: two distinct bool[] instances with identical elements make the
			// specs unequal, while two specs sharing one array always match here.
			if( specA.AmpcorState != specB.AmpcorState)
			{
				return false;
			}
			if( specA.AmpcorRfPort != specB.AmpcorRfPort)
			{
				return false;
			}
			if( specA.AmpcorRFIO1Device != specB.AmpcorRFIO1Device)
			{
				return false;
			}
			if( specA.AmpcorRFIO2Device != specB.AmpcorRFIO2Device)
			{
				return false;
			}
			if( specA.AmpcorRFIO3Device != specB.AmpcorRFIO3Device)
			{
				return false;
			}
			if( specA.AmpcorRFIO4Device != specB.AmpcorRFIO4Device)
			{
				return false;
			}
			if( specA.AmpcorRFIOHDDevice != specB.AmpcorRFIOHDDevice)
			{
				return false;
			}
			if( specA.AmpcorRFIOFDDevice != specB.AmpcorRFIOFDDevice)
			{
				return false;
			}
			if( specA.AmpcorFrequencyInterpolation != specB.AmpcorFrequencyInterpolation)
			{
				return false;
			}
			// The same applies to the List<double[]> tables: equal points held in different list
			// instances still compare unequal.
			if( specA.AmpcorX != specB.AmpcorX)
			{
				return false;
			}
			if( specA.AmpcorY != specB.AmpcorY)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorApplyCorrections != specB.MPAdapterAmpcorApplyCorrections)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorState != specB.MPAdapterAmpcorState)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRfPort != specB.MPAdapterAmpcorRfPort)
			{
				return false;
			}
			// The eight MPAdapter device arrays, numbered 0 to 7, are each compared by reference
			// in turn.
			if( specA.MPAdapterAmpcorRFIO0Device != specB.MPAdapterAmpcorRFIO0Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO1Device != specB.MPAdapterAmpcorRFIO1Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO2Device != specB.MPAdapterAmpcorRFIO2Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO3Device != specB.MPAdapterAmpcorRFIO3Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO4Device != specB.MPAdapterAmpcorRFIO4Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO5Device != specB.MPAdapterAmpcorRFIO5Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO6Device != specB.MPAdapterAmpcorRFIO6Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorRFIO7Device != specB.MPAdapterAmpcorRFIO7Device)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorFrequencyInterpolation != specB.MPAdapterAmpcorFrequencyInterpolation)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorX != specB.MPAdapterAmpcorX)
			{
				return false;
			}
			if( specA.MPAdapterAmpcorY != specB.MPAdapterAmpcorY)
			{
				return false;
			}
			if( specA.UseMPAdapter != specB.UseMPAdapter)
			{
				return false;
			}
			if( specA.MPAdapterInputPort != specB.MPAdapterInputPort)
			{
				return false;
			}
			if( specA.MPAdapterPreamp != specB.MPAdapterPreamp)
			{
				return false;
			}
			if( specA.ServiceLoMode != specB.ServiceLoMode)
			{
				return false;
			}
			// The Pxi trigger members come last. The order only affects which difference is found
			// first, not the result.
			if(specA.PxiAnaTriggerOut != specB.PxiAnaTriggerOut)
			{
				return false;
			}
			if(specA.PxiAnaTriggerOutPolarity != specB.PxiAnaTriggerOutPolarity)
			{
				return false;
			}
			if(specA.PxiAnaTriggerOutLine != specB.PxiAnaTriggerOutLine)
			{
				return false;
			}
			if(specA.PxiSrcTriggerOut != specB.PxiSrcTriggerOut)
			{
				return false;
			}
			if(specA.PxiSrcTriggerOutPolarity != specB.PxiSrcTriggerOutPolarity)
			{
				return false;
			}
			if(specA.PxiSrcTriggerOutLine != specB.PxiSrcTriggerOutLine)
			{
				return false;
			}

			// Reached only when none of the checks above found a difference.
			return true;
		}
		/// <summary>
		/// Builds a comma-separated line of spec values in a fixed order. The Guid is shortened by
		/// GuidToShortString and MixerSetup is represented only by its MixerID. MixerSetupIFType
		/// and the MixerSelection-to-UserIFFreq members are not written, so two specs that
		/// SpecsEqual calls different can render identically.
		/// </summary>
		public static string SpecToString(SAInputOutputSpec spec)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.AppendFormat("{0}", spec.AnalogOut);
			sb.AppendFormat(",{0}", spec.AnalogOutConflict);
			sb.AppendFormat(",{0}", spec.AuxIFFreq);
			sb.AppendFormat(",{0}", spec.AuxIFOut);
			sb.AppendFormat(",{0}", spec.DCCoupled);
			sb.AppendFormat(",{0}", spec.ExternalReferenceFreqLockBW);
			sb.AppendFormat(",{0}", spec.ExternalReferenceFrequency);
			sb.AppendFormat(",{0}", spec.FrequencyReferenceSource);
			sb.AppendFormat(",{0}", spec.RFInputPort);
			sb.AppendFormat(",{0}", spec.RFSignalInput);
			sb.AppendFormat(",{0}", spec.IobCustomOutput);
			sb.AppendFormat(",{0}", spec.Trigger1Out);
			sb.AppendFormat(",{0}", spec.Trigger1OutPolarity);
			sb.AppendFormat(",{0}", spec.Trigger2Out);
			sb.AppendFormat(",{0}", spec.Trigger2OutPolarity);
			sb.AppendFormat(",{0}", spec.Trigger3Out);
			sb.AppendFormat(",{0}", spec.Trigger3OutPolarity);
			sb.AppendFormat(",{0}", spec.Trigger4Out);
			sb.AppendFormat(",{0}", spec.Trigger4OutPolarity);
			// The short Guid form keeps this field compact; its exact text depends on
			// GuidToShortString.
			sb.AppendFormat(",{0}", GuidToShortString(spec.SystemResourcesLock));
			sb.AppendFormat(",{0}", spec.MixerSetup.MixerID);
			sb.AppendFormat(",{0}", spec.useRFPreselector);
			sb.AppendFormat(",{0}", spec.AmpcorApplyCorrections);
			// Arrays and lists are formatted through their ToString, which for arrays and List<T>
			// yields the type name, such as "System.Boolean[]", rather than the elements.
			sb.AppendFormat(",{0}", spec.AmpcorState);
			sb.AppendFormat(",{0}", spec.AmpcorRfPort);
			sb.AppendFormat(",{0}", spec.AmpcorRFIO1Device);
			sb.AppendFormat(",{0}", spec.AmpcorRFIO2Device);
			sb.AppendFormat(",{0}", spec.AmpcorRFIO3Device);
			sb.AppendFormat(",{0}", spec.AmpcorRFIO4Device);
			sb.AppendFormat(",{0}", spec.AmpcorRFIOHDDevice);
			sb.AppendFormat(",{0}", spec.AmpcorRFIOFDDevice);
			sb.AppendFormat(",{0}", spec.AmpcorFrequencyInterpolation);
			sb.AppendFormat(",{0}", spec.AmpcorX);
			sb.AppendFormat(",{0}", spec.AmpcorY);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorApplyCorrections);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorState);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRfPort);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO0Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO1Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO2Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO3Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO4Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO5Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO6Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorRFIO7Device);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorFrequencyInterpolation);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorX);
			sb.AppendFormat(",{0}", spec.MPAdapterAmpcorY);
			sb.AppendFormat(",{0}", spec.UseMPAdapter);
			sb.AppendFormat(",{0}", spec.MPAdapterInputPort);
			sb.AppendFormat(",{0}", spec.MPAdapterPreamp);
			sb.AppendFormat(",{0}", spec.ServiceLoMode);
			// The Pxi members are appended last, matching their position at the end of SpecsEqual.
			sb.AppendFormat(",{0}", spec.PxiAnaTriggerOut);
			sb.AppendFormat(",{0}", spec.PxiAnaTriggerOutPolarity);
			sb.AppendFormat(",{0}", spec.PxiAnaTriggerOutLine);
			sb.AppendFormat(",{0}", spec.PxiSrcTriggerOut);
			sb.AppendFormat(",{0}", spec.PxiSrcTriggerOutPolarity);
			sb.AppendFormat(",{0}", spec.PxiSrcTriggerOutLine);
			// The first 24 characters of this result are what DataStore's trace shows.
			return sb.ToString();
		}		
		#endregion Instance Properties
	}
}
