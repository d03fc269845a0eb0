// Stand-in for the maker's Agilent.SAPhysics.PowerRanging assembly: the front-end power ranging request.
// Rule, for each acquisition: the mechanical attenuation is the smallest of 0, 2, ... 70 dB for which
//   PeakPower + ExternalAtten - attenuation <= MixerPowerTarget (-10 dBm) + MixerLevelOffset.
// When even 70 dB is not enough, Success is false, ErrorMsg says why and the setup keeps 70 dB.
// ManualFeGain uses the requested FrontEndGain; the other modes use 0 dB.
// NoiseFloor = -150 dBm + attenuation - front-end gain.
// MinPeakPower/MaxPeakPower are the peak powers that 0 and 70 dB fit for the first acquisition; PeakPowerStep is 2 dB.
using System;

namespace Agilent.SAPhysics.PowerRanging
{
    public enum PowerRangingMode { NoiseFloor, WcdmaAclr, MixerPowerTarget, ManualFeGain }

    public interface IFrontEndSetup
    {
        double MechAtten { get; }

        double FeGain { get; }
    }

    public class FrontEndSetup : IFrontEndSetup
    {
        public double MechAtten { get; set; }

        public double FeGain { get; set; }
    }

    public class LossData
    {
        public double ExternalAtten;
        public string[] ExtAmpCorIDs;
    }

    public class CompleteEventArgs : EventArgs
    {
        public IFrontEndSetup[] Result;
        public bool[] Success;
        public double[] NoiseFloor;
        public string ErrorMsg;
        public double MinPeakPower;
        public double MaxPeakPower;
        public double PeakPowerStep;
    }

    public class PowerRangingRequest
    {
        public const double MixerPowerTarget = -10.0;
        public const double MaxMechAtten = 70.0;
        public const double MechAttenStep = 2.0;
        public const double DisplayedAverageNoiseLevel = -150.0;

        public int NumAcquisitions;
        public double[] CenterFrequency;
        public double[] PeakPower;
        public double[] PeakToAveragePowerRatio;
        public double[] MixerLevelOffset;
        public PowerRangingMode[] RangingMode;
        public double[] FrontEndGain;
        public LossData[] ExternalLossData;
        public Agilent.Physics.SignalInput[] SignalInput;

        public CompleteEventArgs PreviewSettings()
        {
            CompleteEventArgs args = new CompleteEventArgs
            {
                Result = new IFrontEndSetup[NumAcquisitions],
                Success = new bool[NumAcquisitions],
                NoiseFloor = new double[NumAcquisitions],
                PeakPowerStep = MechAttenStep
            };
            for (int i = 0; i < NumAcquisitions; i++)
            {
                double excess = PeakPower[i] + ExternalLossData[i].ExternalAtten - (MixerPowerTarget + MixerLevelOffset[i]);
                double atten = Math.Max(0.0, Math.Ceiling(excess / MechAttenStep) * MechAttenStep);
                args.Success[i] = atten <= MaxMechAtten;
                if (!args.Success[i])
                {
                    atten = MaxMechAtten;
                    args.ErrorMsg = string.Format("Acquisition {0}: {1} dB over the mixer target needs more than {2} dB of attenuation", i, excess, MaxMechAtten);
                }
                double feGain = RangingMode[i] == PowerRangingMode.ManualFeGain ? FrontEndGain[i] : 0.0;
                args.Result[i] = new FrontEndSetup { MechAtten = atten, FeGain = feGain };
                args.NoiseFloor[i] = DisplayedAverageNoiseLevel + atten - feGain;
            }
            args.MinPeakPower = MixerPowerTarget + MixerLevelOffset[0] - ExternalLossData[0].ExternalAtten;
            args.MaxPeakPower = args.MinPeakPower + MaxMechAtten;
            return args;
        }
    }
}
