using Agilent.SA.Types;
using System;
using System.Collections.Generic;


namespace Agilent.SA.MAC
{
    /// <summary>
    /// SAInputOutputSpec is a plain old C# structure that defines the inputs and outputs
    /// of the instrument for the VISA architecture.  It was created so 
    /// copyFrom(System) could be used to specify input spec from the instrument, and
    /// use that to direct the workflow of the measurement.
    /// </summary>
    [Serializable]
    public struct SAInputOutputSpec
    {
        #region missing helpservice

        /// <summary>
        /// field for Analog Output configuration.
        /// Ensures that mutux and child apps match
        /// This will be the undertermined value
        /// </summary>
        public AnalogOutMode AnalogOut;

        /// <summary>
        /// the fault bit for analog output being messed up
        /// </summary>
        public bool AnalogOutConflict;

        /// <summary>
        /// Aux IF Frequency Accuracy is Aux IF frequency is the frequency to use at the Aux
        /// IF Output connector when the Aux IF Setting is Aux IF Out.  
        /// </summary>
        public double AuxIFFreq;

        /// <summary>
        /// Aux IF Out setting
        /// </summary>
        public AuxIFOutMode AuxIFOut;

        /// <summary>
        /// When true, the Baseband IQ signals are DC-coupled. When false, the Baseband IQ
        /// signals are AC-coupled
        /// </summary>
        public bool DCCoupled;

        /// <summary>
        /// Select the bandwidth of the external reference phase lock loop
        /// </summary>
        public ExtRefLockBwType ExternalReferenceFreqLockBW;

        /// <summary>
        /// External Reference Frequency
        /// </summary>
        public double ExternalReferenceFrequency;

		/// <summary>
		/// Frequency Reference source
		/// </summary>
		public ReferenceOscillator FrequencyReferenceSource;

        /// <summary>
        /// The SignalInputType selection for the RF signal input connector.
        /// </summary>
        public RFSignalInput RFSignalInput;

        /// <summary>
		/// The RF input port which has been selected by the user.  This field includes the 46000-series
		/// RF options Input Port A and Input Port B.
		/// </summary>

        ///<PreSubstitution ObjRef="value.Value" HardValue="value" />
        ///<PreSubstitution  ObjRef="value" HardValue="" />
        ///<PostSubstitution ObjRef="value.Value" HardValue="(RfInputPort)value"/>
        public RfInputPort RFInputPort;
		
        /// <summary>
        /// Contains the value for the IOB output port when its setting in the IOB connector panel
        /// has been switched to Custom Output (GPIO mode).
        /// </summary>
        public int IobCustomOutput;
        #endregion

        #region missing sasystem

        /// <summary>
        /// Single structure definition of what describes the mixer
        /// </summary>
        public Agilent.SAPhysics.ExternalMixing.MixerSetup MixerSetup;

		/// <summary>
		/// Should we use the external mixer and mixer extension good or not?
		/// </summary>
		public ExtMixSelection MixerSelection;

        /// <summary>
        /// LO harmonic used during Double Harmonic Mixing
        /// </summary>
        public int Harmonic;

        /// <summary>
        /// Use LO frequency doubling when input RF freq > System.Dut.Rf.UpperCoarseFrequencyLimit
        /// </summary>
        public bool LoDoubler;

        /// <summary>
        /// Mixer Bias voltage
        /// </summary>
        public double MixerBias;

        /// <summary>
        /// Measured loss of the cable from the external mixer IF output to the user's RF input
        /// connector
        /// </summary>
        public double CableIFLoss;

        /// <summary>
        /// IF type used to setup mixing equations used by the MIP (FreqPlanSupport).
        /// </summary>
        public Agilent.Physics.IFTypes MixerSetupIFType;

        /// <summary>
        /// Mixer IF path selection being IfLow or IfHigh
        /// </summary>
        public MixerIFPath MixerIFPath;

        /// <summary>
        /// IFFrequency that is entered by the user when IF Type value is set to user
        /// </summary>
        /// <remarks>only used by the MacInterconnect.cs</remarks>
        public double UserIFFreq;

        #endregion

        #region xcvr

        /// <summary>
        /// A semaphore signal used by the instrument to cooperatively manage the frontend resources
        /// among multiple measurements.
        /// </summary>
        public Guid SystemResourcesLock;

        /// <summary>
        /// Trigger 1 Out
        /// </summary>
        public TrigOutMode Trigger1Out;
        /// <summary>
        /// Trigger 1 Out Polarity
        /// </summary>
        public Slope Trigger1OutPolarity;

        /// <summary>
        /// Trigger 2 Out
        /// </summary>
        public TrigOutMode Trigger2Out;
        /// <summary>
        /// Trigger 2 Out Polarity
        /// </summary>
        public Slope Trigger2OutPolarity;

        /// <summary>
        /// Trigger 3 Out
        /// </summary>
        public TrigOutMode Trigger3Out;
        /// <summary>
        /// Trigger 3 Out Polarity
        /// </summary>
        public Slope Trigger3OutPolarity;

        /// <summary>
        /// Trigger 4 Out
        /// </summary>
        public TrigOutMode Trigger4Out;
        /// <summary>
        /// Trigger 4 Out Polarity
        /// </summary>
        public Slope Trigger4OutPolarity;

        /// <summary>
        /// Trigger PXI 1 Out Mode
        /// </summary>
        public TrigOutMode PxiAnaTriggerOut;
        /// <summary>
        /// Trigger PXI 1 Polarity
        /// </summary>
        public Slope PxiAnaTriggerOutPolarity;
        /// <summary>
        /// Trigger PXI 1 Out Line Number
        /// </summary>
        public int PxiAnaTriggerOutLine;

        /// <summary>
        /// Trigger PXI 2 Out Mode
        /// </summary>
        public TrigOutMode PxiSrcTriggerOut;
        /// <summary>
        /// Trigger PXI 2 Polarity
        /// </summary>
        public Slope PxiSrcTriggerOutPolarity;
        /// <summary>
        /// Trigger PXI 2 Out Line Number
        /// </summary>
        public int PxiSrcTriggerOutLine;
        #endregion

        #region amp correction extensions

        /// <summary>
        /// True to apply the selected RF Corrections in RF signal path
        /// </summary>
        public bool AmpcorApplyCorrections;

        /// <summary>
        /// Boolean array used for selecting RF Corrections (conversion from volts to dBm)
        /// </summary>
        public bool[] AmpcorState;

        /// <summary>
        /// Array for the RfCorrectionPort RF signal port
        /// on which the RF Corrections are applied
        /// </summary>
        public RfCorrectionPort[] AmpcorRfPort;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO1 device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIO1Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO2 device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIO2Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO3 device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIO3Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO4 device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIO4Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO High device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIOHDDevice;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO Full device
        /// </summary>
        public RfCorrectionRFIODevice[] AmpcorRFIOFDDevice;

        /// <summary>
        /// Array for the ampcor frequency interpolation.
        /// </summary>
        public EnumLogLin[] AmpcorFrequencyInterpolation;

        /// <summary>
        /// A list of arrays that define the frequency positions of each attenuator and/or
        /// filter curve within an ampcor.  This value can be different for each curve, so it is
        /// captured in a list.  It is setup in this object such that this object destroys the
        /// underlying arrays.
        /// </summary>
        public List<Double[]> AmpcorX;

        /// <summary>
        /// A list of arrays that define the attenuator and/or
        /// filter position of each ampcor curve within an ampcor at the frequency positions
        /// defined by the doubleX array.  These values can be different for each curve, so they are
        /// captured in a list.  Since these values are indicata of position, they are enumerations
        /// whose setting are defined by the Agilent.Physics.InstrumentCorrections.AttenuatorSettings
        /// and Agilent.Physics.InstrumentCorrections.FilterSettings
        /// </summary>
        public List<Double[]> AmpcorY;

        /// <summary>
        /// True to apply the selected RF Corrections in RF signal path
        /// </summary>
        public bool MPAdapterAmpcorApplyCorrections;

        /// <summary>
        /// Boolean array used for selecting RF Corrections (conversion from volts to dBm)
        /// </summary>
        public bool[] MPAdapterAmpcorState;

        /// <summary>
        /// Array for the MPAdapterRfCorrectionPort RF signal port
        /// on which the RF Corrections are applied
        /// </summary>
        public MPAdapterRfCorrectionPort[] MPAdapterAmpcorRfPort;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO0 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO0Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO1 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO1Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO2 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO2Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO3 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO3Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO4 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO4Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO5 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO5Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO6 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO6Device;

        /// <summary>
        /// Array for the RfCorrectionRFIODevice RFIO7 device
        /// </summary>
        public RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO7Device;

        /// <summary>
        /// Array for the ampcor frequency interpolation.
        /// </summary>
        public EnumLogLin[] MPAdapterAmpcorFrequencyInterpolation;

        /// <summary>
        /// A list of arrays that define the frequency positions of each attenuator and/or
        /// filter curve within an ampcor.  This value can be different for each curve, so it is
        /// captured in a list.  It is setup in this object such that this object destroys the
        /// underlying arrays.
        /// </summary>
        public List<Double[]> MPAdapterAmpcorX;

        /// <summary>
        /// A list of arrays that define the attenuator and/or
        /// filter position of each ampcor curve within an ampcor at the frequency positions
        /// defined by the doubleX array.  These values can be different for each curve, so they are
        /// captured in a list.  Since these values are indicata of position, they are enumerations
        /// whose setting are defined by the Agilent.Physics.InstrumentCorrections.AttenuatorSettings
        /// and Agilent.Physics.InstrumentCorrections.FilterSettings
        /// </summary>
        public List<Double[]> MPAdapterAmpcorY;
        #endregion

        #region Modif from XL and SVA SystemSpec
        /// <summary>
        /// Modif from XL and SVA SystemSpec to add new settings for hotSpot
        /// </summary>
        public bool useRFPreselector;
        #endregion

        /// <summary>
        /// Modif from MDS and XL SystemSpec to add new settings for MPAdapter
        /// </summary>
        public bool UseMPAdapter;

        /// <summary>
        /// Modif from MDS and XL SystemSpec to add new settings for MPAdapter
        /// </summary>
        public MultiportAdapterInputPort MPAdapterInputPort;

        /// <summary>
        /// Modif from MDS and XL SystemSpec to add new settings for MPAdapter
        /// </summary>
        /// <remarks> MPAdapter provide the Preamp options </remarks>
		///<PostSubstitution ObjRef="system.Dut.Rf.MultiportAdapter.Preamp.PreampEnabled" />
		///<PreSubstitution ObjRef="MPAdapterPreamp" HardValue="false" />
        public bool MPAdapterPreamp;

		///<PostSubstitution ObjRef="system.Dut.Rf.ServiceLoMode.ServiceLoModeType" />
		///<PreSubstitution ObjRef="ServiceLoMode" HardValue="ServiceLoModeType.Auto" />
        public ServiceLoModeType ServiceLoMode;

    }

}
