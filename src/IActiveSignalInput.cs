using System.Linq;
using Agilent.SA.Types;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for ActiveSignalInput class for md1
    /// </summary>
    public interface IActiveSignalInput
    {
        /// <summary>
        /// port on which data was acquired
        /// </summary>
        SignalInput InputPort { get; }

        /// <summary>
        /// True if data was acquired using baseband signal input
        /// </summary>
        bool BasebaseIsActive { get; }

        /// <summary>
        /// True if data was acquired using RF signal input
        /// </summary>
        bool RfIsActive { get; }

        /// <summary>
        /// Gets the conversion from volts squared to dbm, assuming going to power;
        /// Is -10*log10(Gain*Impedance)
        /// Volts assumes power ratio conversion
        /// </summary>
        /// <returns>conversion from volts squared to dbm</returns>
        double GetVoltsSqToDbm();

        /// <summary>
        /// Gets the conversion from volts squared to dbm, assuming going to power;
        /// Is -10*log10(Gain*Impedance)
        /// Volts assumes power ratio conversion
        /// </summary>
        /// <returns>conversion from volts squared to dbm</returns>
        float GetVoltsSqToDbmAsFloat();

        /// <summary>
        /// Specify whether(can only be used to upgrade, ie. true->false) to no longer require impedance correction for the DUT.
        /// </summary>
        /// <remarks> ACP has no need for impedance correction, doing so causes problems.
        /// Because this architecture/interface is used by SA, etc that requires impedance correction, we provide this mechanism
        /// to allow change(upgrade) of not needing impedance correction.
        /// </remarks>
        bool RequiresImpedanceCorrection { get; }
    }
}
