using System;
using System.Collections.Generic;
using Agilent.SA.Types;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the input and output properties of the instrument
    /// </summary>
    public interface ISAInputOutputProperties
    {
        /// <summary>
        /// Analog Output configuration
        /// </summary>
        AnalogOutMode AnalogOut { get; set; }

        /// <summary>
        /// the fault bit for analog output being messed up
        /// </summary>
        bool AnalogOutConflict { get; set; }

        /// <summary>
        /// Aux IF frequency
        /// </summary>
        double AuxIFFreq { get; set; }

        /// <summary>
        /// Aux IF Out setting
        /// </summary>
        AuxIFOutMode AuxIFOut { get; set; }

        /// <summary>
        /// True when the Baseband IQ signals are DC-coupled
        /// </summary>
        bool DCCoupled { get; set; }

        /// <summary>
        /// Bandwidth of the external reference phase lock loop
        /// </summary>
        ExtRefLockBwType ExternalReferenceFreqLockBW { get; set; }

        /// <summary>
        /// External Reference Frequency
        /// </summary>
        double ExternalReferenceFrequency { get; set; }

        /// <summary>
        /// Frequency Reference source
        /// </summary>
        ReferenceOscillator FrequencyReferenceSource { get; set; }

        /// <summary>
        /// The SignalInputType selection for the RF signal input connector.
        /// </summary>
        RFSignalInput RFSignalInput { get; set; }

        /// <summary>
        /// The RF input port selected by the user
        /// </summary>
        RfInputPort RFInputPort { get; set; }

        /// <summary>
        /// Value for the IOB output port in Custom Output mode
        /// </summary>
        int IobCustomOutput { get; set; }

        /// <summary>
        /// Single structure definition of what describes the mixer
        /// </summary>
        Agilent.SAPhysics.ExternalMixing.MixerSetup MixerSetup { get; set; }

        /// <summary>
        /// IF type used to setup mixing equations
        /// </summary>
        Agilent.Physics.IFTypes MixerSetupIFType { get; set; }

        /// <summary>
        /// Semaphore used to cooperatively manage the frontend resources among measurements
        /// </summary>
        Guid SystemResourcesLock { get; set; }

        /// <summary>
        /// Trigger 1 Out
        /// </summary>
        TrigOutMode Trigger1Out { get; set; }

        /// <summary>
        /// Trigger 1 Out Polarity
        /// </summary>
        Slope Trigger1OutPolarity { get; set; }

        /// <summary>
        /// Trigger 2 Out
        /// </summary>
        TrigOutMode Trigger2Out { get; set; }

        /// <summary>
        /// Trigger 2 Out Polarity
        /// </summary>
        Slope Trigger2OutPolarity { get; set; }

        /// <summary>
        /// Trigger 3 Out
        /// </summary>
        TrigOutMode Trigger3Out { get; set; }

        /// <summary>
        /// Trigger 3 Out Polarity
        /// </summary>
        Slope Trigger3OutPolarity { get; set; }

        /// <summary>
        /// Trigger 4 Out
        /// </summary>
        TrigOutMode Trigger4Out { get; set; }

        /// <summary>
        /// Trigger 4 Out Polarity
        /// </summary>
        Slope Trigger4OutPolarity { get; set; }

        /// <summary>
        /// Trigger PXI 1 Out Mode
        /// </summary>
        TrigOutMode PxiAnaTriggerOut { get; set; }

        /// <summary>
        /// Trigger PXI 1 Polarity
        /// </summary>
        Slope PxiAnaTriggerOutPolarity { get; set; }

        /// <summary>
        /// Trigger PXI 1 Out Line Number
        /// </summary>
        int PxiAnaTriggerOutLine { get; set; }

        /// <summary>
        /// Trigger PXI 2 Out Mode
        /// </summary>
        TrigOutMode PxiSrcTriggerOut { get; set; }

        /// <summary>
        /// Trigger PXI 2 Polarity
        /// </summary>
        Slope PxiSrcTriggerOutPolarity { get; set; }

        /// <summary>
        /// Trigger PXI 2 Out Line Number
        /// </summary>
        int PxiSrcTriggerOutLine { get; set; }

        /// <summary>
        /// True to use the RF preselector
        /// </summary>
        bool UseRFPreselector { get; set; }

        /// <summary>
        /// True to apply the selected RF Corrections in RF signal path
        /// </summary>
        bool AmpcorApplyCorrections { get; set; }

        /// <summary>
        /// Selection state of the RF Corrections
        /// </summary>
        bool[] AmpcorState { get; set; }

        /// <summary>
        /// RF signal ports on which the RF Corrections are applied
        /// </summary>
        RfCorrectionPort[] AmpcorRfPort { get; set; }

        /// <summary>
        /// RFIO1 devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIO1Device { get; set; }

        /// <summary>
        /// RFIO2 devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIO2Device { get; set; }

        /// <summary>
        /// RFIO3 devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIO3Device { get; set; }

        /// <summary>
        /// RFIO4 devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIO4Device { get; set; }

        /// <summary>
        /// RFIO High devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIOHDDevice { get; set; }

        /// <summary>
        /// RFIO Full devices
        /// </summary>
        RfCorrectionRFIODevice[] AmpcorRFIOFDDevice { get; set; }

        /// <summary>
        /// Ampcor frequency interpolation
        /// </summary>
        EnumLogLin[] AmpcorFrequencyInterpolation { get; set; }

        /// <summary>
        /// Frequency positions of each ampcor curve
        /// </summary>
        List<double[]> AmpcorX { get; set; }

        /// <summary>
        /// Values of each ampcor curve at the frequency positions
        /// </summary>
        List<double[]> AmpcorY { get; set; }

        /// <summary>
        /// True to apply the selected multiport adapter RF Corrections
        /// </summary>
        bool MPAdapterAmpcorApplyCorrections { get; set; }

        /// <summary>
        /// Selection state of the multiport adapter RF Corrections
        /// </summary>
        bool[] MPAdapterAmpcorState { get; set; }

        /// <summary>
        /// Multiport adapter RF signal ports on which the RF Corrections are applied
        /// </summary>
        MPAdapterRfCorrectionPort[] MPAdapterAmpcorRfPort { get; set; }

        /// <summary>
        /// Multiport adapter RFIO0 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO0Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO1 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO1Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO2 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO2Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO3 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO3Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO4 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO4Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO5 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO5Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO6 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO6Device { get; set; }

        /// <summary>
        /// Multiport adapter RFIO7 devices
        /// </summary>
        RfCorrectionRFIODevice[] MPAdapterAmpcorRFIO7Device { get; set; }

        /// <summary>
        /// Multiport adapter ampcor frequency interpolation
        /// </summary>
        EnumLogLin[] MPAdapterAmpcorFrequencyInterpolation { get; set; }

        /// <summary>
        /// Frequency positions of each multiport adapter ampcor curve
        /// </summary>
        List<double[]> MPAdapterAmpcorX { get; set; }

        /// <summary>
        /// Values of each multiport adapter ampcor curve at the frequency positions
        /// </summary>
        List<double[]> MPAdapterAmpcorY { get; set; }

        /// <summary>
        /// True to use the multiport adapter
        /// </summary>
        bool UseMPAdapter { get; set; }

        /// <summary>
        /// Multiport adapter input port
        /// </summary>
        MultiportAdapterInputPort MPAdapterInputPort { get; set; }

        /// <summary>
        /// True to enable the multiport adapter preamp
        /// </summary>
        bool MPAdapterPreamp { get; set; }

        /// <summary>
        /// Service LO mode
        /// </summary>
        ServiceLoModeType ServiceLoMode { get; set; }
    }
}
