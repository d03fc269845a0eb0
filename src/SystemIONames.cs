namespace Agilent.SA.MAC
{

    /// <summary>
    /// Names of the input & output items of various SystemIO objects.
    /// </summary>
    public class SystemIONames
    {
        /// <summary>
        /// Defines AnalogOut
        /// </summary>
        public const string AnalogOut = "Analog Out";
        /// <summary>
        /// Defines AnalogOutConflict
        /// </summary>
        public const string AnalogOutConflict = "Analog Out Conflict";
        /// <summary>
        /// Defines AuxIFOut
        /// </summary>
        public const string AuxIFOut = "Aux IF Out";
        /// <summary>
        /// Defines AuxIFFreq
        /// </summary>
        public const string AuxIFFreq = "Aux IF Freq";
        /// <summary>
        /// Defines DCCoupled
        /// </summary>
        public const string DCCoupled = "DCCoupled";
        /// <summary>
        /// Defines ExternalReferenceFrequency
        /// </summary>
        public const string ExternalReferenceFrequency = "ExternalReferenceFrequency";
        /// <summary>
        /// Defines ExternalReferenceFreqLockBW
        /// </summary>
        public const string ExternalReferenceFreqLockBW = "ExternalReferenceFreqLockBW";
        /// <summary>
        /// Defines FrequencyReferenceSource
        /// </summary>
        public const string FrequencyReferenceSource = "FrequencyReferenceSource";
        /// <summary>
        /// Defines RfInputPort
        /// </summary>
        public const string RfInputPort = "RfInputPort";
        /// <summary>
        /// Defines SignalInput
        /// </summary>
        public const string SignalInput = "SignalInput";
        /// <summary>
        /// Defines IobCustomOutput
        /// </summary>
        public const string IobCustomOutput = "IobCustomOutput";
        /// <summary>
        /// Defines MixerSetup
        /// </summary>
        public const string MixerSetup = "MixerSetup";
        /// <summary>
        /// Defines MixerSetupIFType
        /// </summary>
        public const string MixerSetupIFType = "MixerSetupIFType";
        /// <summary>
        /// Defines SystemResourcesLock
        /// </summary>
        public const string SystemResourcesLock = "SystemResourcesLock";
        /// <summary>
        /// Defines Trigger1Out
        /// </summary>
        public const string Trigger1Out = "Trigger1Out";
        /// <summary>
        /// Defines Trigger1OutPolarity
        /// </summary>
        public const string Trigger1OutPolarity = "Trigger1OutPolarity";
        /// <summary>
        /// Defines Trigger2Out
        /// </summary>
        public const string Trigger2Out = "Trigger2Out";
        /// <summary>
        /// Defines Trigger2OutPolarity
        /// </summary>
        public const string Trigger2OutPolarity = "Trigger2OutPolarity";
        /// <summary>
        /// Defines Trigger3Out
        /// </summary>
        public const string Trigger3Out = "Trigger3Out";
        /// <summary>
        /// Defines Trigger3OutPolarity
        /// </summary>
        public const string Trigger3OutPolarity = "Trigger3OutPolarity";
        /// <summary>
        /// Defines Trigger4Out
        /// </summary>
        public const string Trigger4Out = "Trigger4Out";
        /// <summary>
        /// Defines Trigger4OutPolarity
        /// </summary>
        public const string Trigger4OutPolarity = "Trigger4OutPolarity";
        /// <summary>
        /// Defines PxiAnaTriggerOut
        /// </summary>
        public const string PxiAnaTriggerOut = "PxiAnaTriggerOut";
        /// <summary>
        /// Defines PxiAnaTriggerOutPolarity
        /// </summary>
        public const string PxiAnaTriggerOutPolarity = "PxiAnaTriggerOutPolarity";
        /// <summary>
        /// Defines PxiAnaTriggerOutLine
        /// </summary>
        public const string PxiAnaTriggerOutLine = "PxiAnaTriggerOutLine";
        /// <summary>
        /// Defines PxiSrcTriggerOut
        /// </summary>
        public const string PxiSrcTriggerOut = "PxiSrcTriggerOut";
        /// <summary>
        /// Defines PxiSrcTriggerOutPolarity
        /// </summary>
        public const string PxiSrcTriggerOutPolarity = "PxiSrcTriggerOutPolarity";
        /// <summary>
        /// Defines PxiSrcTriggerOutLine
        /// </summary>
        public const string PxiSrcTriggerOutLine = "PxiSrcTriggerOutLine";
        /// <summary>
        /// Defines UseRFPreselector
        /// </summary>
        public const string UseRFPreselector = "UseRFPreselector";
        /// <summary>
        /// Defines AmpcorApplyCorrections
        /// </summary>
        public const string AmpcorApplyCorrections = "AmpcorApplyCorrections";
        /// <summary>
        /// Defines AmpcorState
        /// </summary>
        public const string AmpcorState = "AmpcorState";
        /// <summary>
        /// Defines AmpcorRfPort
        /// </summary>
        public const string AmpcorRfPort = "AmpcorRfPort";
        /// <summary>
        /// Defines AmpcorRFIO1Device
        /// </summary>
        public const string AmpcorRFIO1Device = "AmpcorRFIO1Device";
        /// <summary>
        /// Defines AmpcorRFIO2Device
        /// </summary>
        public const string AmpcorRFIO2Device = "AmpcorRFIO2Device";
        /// <summary>
        /// Defines AmpcorRFIO3Device
        /// </summary>
        public const string AmpcorRFIO3Device = "AmpcorRFIO3Device";
        /// <summary>
        /// Defines AmpcorRFIO4Device
        /// </summary>
        public const string AmpcorRFIO4Device = "AmpcorRFIO4Device";
        /// <summary>
        /// Defines AmpcorRFIOHdDevice
        /// </summary>
        public const string AmpcorRFIOHdDevice = "AmpcorRFIOHdDevice";
        /// <summary>
        /// Defines AmpcorRFIOFdDevice
        /// </summary>
        public const string AmpcorRFIOFdDevice = "AmpcorRFIOFdDevice";
        /// <summary>
        /// Defines AmpcorFrequencyInterpolation
        /// </summary>
        public const string AmpcorFrequencyInterpolation = "AmpcorFrequencyInterpolation";
        /// <summary>
        /// Defines AmpcorX
        /// </summary>
        public const string AmpcorX = "AmpcorX";
        /// <summary>
        /// Defines AmpcorY
        /// </summary>
        public const string AmpcorY = "AmpcorY";

        /// <summary>
        /// Defines MPAdapterAmpcorApplyCorrections
        /// </summary>
        public const string MPAdapterAmpcorApplyCorrections = "MPAdapterAmpcorApplyCorrections";
        /// <summary>
        /// Defines MPAdapterAmpcorState
        /// </summary>
        public const string MPAdapterAmpcorState = "MPAdapterAmpcorState";
        /// <summary>
        /// Defines MPAdapterAmpcorRfPort
        /// </summary>
        public const string MPAdapterAmpcorRfPort = "MPAdapterAmpcorRfPort";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO0Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO0Device = "MPAdapterAmpcorRFIO0Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO1Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO1Device = "MPAdapterAmpcorRFIO1Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO2Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO2Device = "MPAdapterAmpcorRFIO2Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO3Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO3Device = "MPAdapterAmpcorRFIO3Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO4Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO4Device = "MPAdapterAmpcorRFIO4Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO5Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO5Device = "MPAdapterAmpcorRFIO5Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO6Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO6Device = "MPAdapterAmpcorRFIO6Device";
        /// <summary>
        /// Defines MPAdapterAmpcorRFIO7Device
        /// </summary>
        public const string MPAdapterAmpcorRFIO7Device = "MPAdapterAmpcorRFIO7Device";
        /// <summary>
        /// Defines MPAdapterAmpcorFrequencyInterpolation
        /// </summary>
        public const string MPAdapterAmpcorFrequencyInterpolation = "MPAdapterAmpcorFrequencyInterpolation";
        /// <summary>
        /// Defines MPAdapterAmpcorX
        /// </summary>
        public const string MPAdapterAmpcorX = "MPAdapterAmpcorX";
        /// <summary>
        /// Defines MPAdapterAmpcorY
        /// </summary>
        public const string MPAdapterAmpcorY = "MPAdapterAmpcorY";

        /// <summary>
        /// Defines UseMPAdapter
        /// </summary>
        public const string UseMPAdapter = "UseMPAdapter";
        /// <summary>
        /// Defines MPAdapterInputPort
        /// </summary>
        public const string MPAdapterInputPort = "MPAdapterInputPort";
        /// <summary>
        /// Defines MPAdapterPreamp
        /// </summary>
        public const string MPAdapterPreamp = "MPAdapterPreamp";
        /// <summary>
        /// Defines ServiceLoMode
        /// </summary>
        public const string ServiceLoMode = "ServiceLoMode";
    }
}
