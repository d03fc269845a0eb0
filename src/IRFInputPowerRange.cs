using System.Linq;
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Defines the mixer level offsets used for IF power estimate.
    /// </summary>
    public enum PowerRangingMode
    {
        /// <summary>
        /// Ideal for noise densities and average powers
        /// </summary>
        NoiseFloor,  
        /// <summary>
        /// Must be used for measurements where a carrier is present at offset frequencies
        /// </summary>
        WcdmaAclr,
      /// <summary>
        /// For measurement with simple mixing power range like spectrum alnalysis, noise figure etc.
        /// offset = (SVA.System.MixerPowerTarget - 3dBm)
        /// </summary>
        MixerPowerTarget,
      /// <summary>
        /// For user created cusotm measurement where mixing effect does not need to be considered.
        /// offset = ManualFeGain()
        /// </summary>
        ManualFeGain,
    }

    /// <summary>
    /// Interface defining the public methods and properties
    /// for RFInputPowerRange class for md1
    /// </summary>
    public interface IRFInputPowerRange
    {
        /// <summary>
        /// Number of acquistions for which to use this specific input range information
        /// </summary>
        int NumAcquistions { get; set; }
        
        /// <summary>
        /// Center frequencies, in Hz, for each measurment that we will aggregate;
		/// <remarks> slightly redundant because this may not match the freqPlan, but occasionally useful
        /// </remarks>
		/// </summary>
        double[] CenterFrequency { get; set; }

        /// <summary>
        /// peak power at input port, if > than mixer maximum input, still OK!
        /// </summary>
        double[] PeakPower { get; set; }
        
        /// <summary>
        /// Peak to average power ratio of the signal
        /// </summary>
        double[] PeakToAveragePowerRatio { get; set; }
        
        /// <summary>
        /// Mixer/IF offset needed (from the frontend measurements) to "gain" the signal enough
        /// to either have adc input meet IF noise or detector nonlinearity requirements
        /// </summary>
        double[] MixerLevelOffset { get; set; }
        
        /// <summary>
        /// The power mode used by the ranging algorithm, either noisefloor or the type
        /// of power that the measurements needs to accomodate (WcdmaAclr, mixerpowertarget, manualfegain).
        /// </summary>
        PowerRangingMode[] RangingMode { get; set; }

        /// <summary>
        /// Gain needed between the mixer output and low-level RF module output
        /// </summary>
        double[] FeGain { get; set; }

        /// <summary>
        /// External attenuation
        /// </summary>
        double[] ExternalAtten { get; set; }

        ///<RemarkBeforeDeclaration>
        /// <summary>
        /// Specific setup method for this HAL
        /// </summary>
        ///</RemarkBeforeDeclaration>
        void Setup(IDataDictionary data);

        ///<RemarkBeforeDeclaration>
        /// <summary>
        /// Copy from source
        /// </summary>
        ///</RemarkBeforeDeclaration>
        void CopyFrom(IRFInputPowerRange src);
    }
}
