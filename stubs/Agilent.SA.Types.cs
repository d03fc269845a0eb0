// Stand-in for the maker's Agilent.SA.Types assembly: the instrument's setting enums,
// with the members that MacUtilities names. The correction-port enums keep their
// internal port at 0, the default of an enum.
namespace Agilent.SA.Types
{
    public enum AnalogOutMode { NotOutput, ScreenVideo }

    public enum AuxIFOutMode { }

    public enum ExtRefLockBwType { }

    public enum ReferenceOscillator { }

    public enum RFSignalInput { }

    public enum RfInputPort
    {
        rfInputInternal,
        rfIOInput1,
        rfIOInput2,
        rfIOInput3,
        rfIOInput4,
        rfInputHeadDetect,
        rfInputFreqDetect,
        NOM
    }

    public enum TrigOutMode { }

    public enum Slope { }

    public enum RfCorrectionPort
    {
        rfCorrectionInternal = 0,
        rfCorrectionRFIO1,
        rfCorrectionRFIO2,
        rfCorrectionRFIO3,
        rfCorrectionRFIO4,
        rfCorrectionHD,
        rfCorrectionFD
    }

    public enum RfCorrectionRFIODevice { none, preAmpOn, preAmpOff }

    public enum EnumLogLin { kLinFreq, kLogFreq }

    public enum MPAdapterRfCorrectionPort
    {
        MPAdapterRfCorrectionInternal = 0,
        MPAdapterRfCorrectionRFIO1,
        MPAdapterRfCorrectionRFIO2,
        MPAdapterRfCorrectionRFIO3,
        MPAdapterRfCorrectionRFIO4,
        MPAdapterRfCorrectionRFIO5,
        MPAdapterRfCorrectionRFIO6,
        MPAdapterRfCorrectionRFIO7
    }

    public enum MultiportAdapterInputPort
    {
        mpAdapterInputRFIO1,
        mpAdapterInputRFIO2,
        mpAdapterInputRFIO3,
        mpAdapterInputRFIO4,
        mpAdapterInputRFIO5,
        mpAdapterInputRFIO6,
        mpAdapterInputRFIO7,
        mpAdapterInputRFIO8
    }

    public enum ServiceLoModeType { Auto }

    public enum ExtMixSelection { }

    public enum MixerIFPath { }

    public enum InputCoupling { AC, DC }

    public enum SignalInput { }

    public enum BbiqSignalInput { }

    public enum BbiqInputImpedance { }

    public enum BbiqInputConfig { }

    public enum ManualAutoOff { Manual, Auto }
}
