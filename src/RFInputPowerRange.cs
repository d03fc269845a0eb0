using System;
using System.Linq;
using Agilent.SA.InstInterfaces;
using Keysight.SA.Data;
using Agilent.SA.Types;


namespace Agilent.SA.MAC
{
    /// <summary>
    /// default implemenation of IRFInputPowerRange and an extension point for customized setup
    /// </summary>
    public class RFInputPowerRange : IRFInputPowerRange
    {
        public int NumAcquistions { get; set; }
        public double[] CenterFrequency { get; set; }
        public double[] PeakPower { get; set; }
        public double[] PeakToAveragePowerRatio { get; set; }
        public double[] MixerLevelOffset { get; set; }
        public PowerRangingMode[] RangingMode { get; set; }
        public double[] FeGain { get; set; }
        public double[] ExternalAtten { get; set; }

        /// <summary>
        /// Every array starts with length one, matching NumAcquistions = 1. Setup writes only index
        /// 0 and relies on each array holding at least one element.
        /// </summary>
        public RFInputPowerRange()
        {
            NumAcquistions = 1;
            CenterFrequency = new double[] { 1.0e9 };
            PeakPower = new double[1];
            PeakToAveragePowerRatio = new double[] { 10.0 };
            MixerLevelOffset = new double[1];
            RangingMode = new PowerRangingMode[] { PowerRangingMode.MixerPowerTarget };
            FeGain = new double[1];
            ExternalAtten = new double[1];
        }

        // the default implementation: extract data from property dictionary
        public void Setup(IDataDictionary data)
        {
            NumAcquistions = 1;
            CenterFrequency[0] = GetCenterFreq(data);
            PeakPower[0] = GetPeakPower(data);
            // External gain is stored as attenuation by negation, so an ExtGainDb of 3 gives
            // ExternalAtten[0] = -3.
            ExternalAtten[0] = -1 * (data.SafeGetValue<double>("ExtGainDb"));
            PeakToAveragePowerRatio[0] = GetPeakToAvgRatio(data);
            // Mixer Level Offset is not in the standard list of parameters in IRFInput, source diff MACs.
            if (data.Contains("Mixer Level Offset"))
            {
                MixerLevelOffset[0] = data.SafeGetValue<double>("Mixer Level Offset");
            }
            else
            {
                MixerLevelOffset[0] = 0.0;
            }
            // GetRangeMode is virtual, but Setup reads "FrontEnd Gain Mode" again itself.
            // Overriding the ranging mode therefore does not change whether FeGain is read.
            RangingMode[0] = GetRangeMode(data);
            var FeGainMode = data.SafeGet<IEnumParameter>("FrontEnd Gain Mode");

            // If Manual Mode is selected then retrieve the FE gain
            if (((ManualAutoOff)FeGainMode.Value) == ManualAutoOff.Manual)
            {
                FeGain[0] = GetFeGain(data);
            }
        }

        protected virtual double GetPeakPower(IDataDictionary data) { return data.SafeGetValue<double>("RangeInDbm"); }
        protected virtual double GetCenterFreq(IDataDictionary data) { return data.SafeGetValue<double>("Center Frequency"); }
        protected virtual double GetPeakToAvgRatio(IDataDictionary data) 
		{
            // Falls back to a 10 dB correction when the standard supplies no ratio.
            double avgCfCompensationDb =0.0; // There is no generic implementation.  The data may be read from all sources of data for range support.
            if (data.Contains("Peak To Mean Ratio For Standard"))
            {
                avgCfCompensationDb = data.SafeGetValue<double>("Peak To Mean Ratio For Standard");
            }
            else
            {
                // continue generic behavior by specifying 10dB correction
                avgCfCompensationDb = 10;
            }
            return avgCfCompensationDb; 
		}
        protected virtual PowerRangingMode GetRangeMode(IDataDictionary data)
        {
            PowerRangingMode rangingMode = PowerRangingMode.MixerPowerTarget;
            var FeGainMode = data.SafeGet<IEnumParameter>("FrontEnd Gain Mode");

            // If Manual Mode is selected then retrieve the ManualFeGain value in the RFInput.
			if (((ManualAutoOff)FeGainMode.Value) == ManualAutoOff.Manual)
            {
                rangingMode = PowerRangingMode.ManualFeGain;
            }

            return rangingMode;
        }
        protected virtual double GetFeGain(IDataDictionary data) { return data.SafeGetValue<double>("FrontEnd Gain"); }

        // copying src parameters to member variables
        public void CopyFrom(IRFInputPowerRange src)
        {
            // Arrays are copied, so later writes by Setup into index 0 do not alter src. Null
            // arrays stay null, and Setup would then throw on this instance.
            NumAcquistions = src.NumAcquistions;
            CenterFrequency = src.CenterFrequency?.ToArray();
            PeakPower = src.PeakPower?.ToArray();
            PeakToAveragePowerRatio = src.PeakToAveragePowerRatio?.ToArray();
            MixerLevelOffset = src.MixerLevelOffset?.ToArray();
            RangingMode = src.RangingMode?.ToArray();
            FeGain = src.FeGain?.ToArray();
            ExternalAtten = src.ExternalAtten?.ToArray();
        }

	}
}
