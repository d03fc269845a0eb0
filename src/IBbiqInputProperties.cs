using Agilent.SA.Types;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for SAInputOutputSpecUv/ISAInputOutputSettings class for MAC
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    public interface IBbiqInputProperties
    {
        /// <summary>
        /// Whether or not this SAIO instance has BBIQ hardware
        /// </summary>
        bool HasBbiqHw { get; }

        ///<LockPropertyGroup val="UI"/>
        ///<SetEvent id="PropertyChanged" />
        ///<SetDepend id="PropertyChanged" val="BBIQInternalSingleEndedInputPort" />
        ///<SetDepend id="PropertyChanged" val="BBIQInternalDifferentialInputPort" />
        ///<SetDepend id="PropertyChanged" val="BbiqDifferentialInputPort" />
        /// <summary>
        /// Create BasebandSignalInput Object
        /// </summary>
        BbiqSignalInput BbiqSignalInput { get; }

        /// <summary>
        /// Bbiq input impedance of the I signal input
        /// </summary>
        BbiqInputImpedance InputImpedanceI { get; }
        /// <summary>
        /// Bbiq input impedance of the Q signal input
        /// </summary>
        BbiqInputImpedance InputImpedanceQ { get; }

        /// <summary>
        /// Property for the AC or DC input selection of the BBIQ's I signal input
        /// </summary>
        BbiqInputConfig InputConfigI { get; }

        /// <summary>
        /// Property for the AC or DC input selection of the BBIQ's Q signal input
        /// </summary>
        BbiqInputConfig InputConfigQ { get; }

        /// <summary>
        /// Get skew value for the I signal on the BBIQ
        /// </summary>
        double InputSkewI { get; }

        /// <summary>
        /// Get skew value for the Q signal on the BBIQ
        /// </summary>
        double InputSkewQ { get; }

        /// <summary>
        /// Get External gain for the I Channel
        /// </summary>
        double ExtGainI { get; }

        /// <summary>
        /// Get External gain for the Q Channel
        /// </summary>
        double ExtGainQ { get; }

        /// <summary>
        /// Get whether or not external gain between the I and Q Channel are coupled or not
        /// <remarks>
        /// If the External Gain of I and Q are coupled both inputs will receive the same External gain value
        /// if the External Gain of I and Q are uncoupled the external gain of I and Q are unrelated.
        /// </remarks>
        /// </summary>
        bool ExtGainQCoupled { get; }

        ///<LockProperty val="UI"/>
        ///<SetEvent id="ReferenceImpedanceChanged"/>
        /// <summary>
        /// This is the reference impedance used to convert the BBIQ dBV(BBIQ input) to dBm(virtual RF input) for 
        /// comparison with the other RF path measurements results(signal id, meas power, channel power, etc.)
        /// UNITS: OHMs
        /// Range: (0 OHMS, [1e+12]) Above 1 Tera-ohms acts as an open
        /// <remarks>
        /// This is a measurement level control.  This is used to be able to make the basebased meas results 
        /// consistent with RF input powers.
        /// </remarks>
        /// </summary>
        double BbiqReferenceImpedance { get; }

    }

}
