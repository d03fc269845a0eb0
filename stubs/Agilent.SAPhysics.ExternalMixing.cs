// Stand-in for the maker's Agilent.SAPhysics.ExternalMixing assembly: the external mixer setup and the mixer database.
// MixerSetup compares by value with == and != (the code compares setups before it deep-copies them);
// DeepCopy copies every field. The mixer database gives each IF type its IF frequency:
// IFLow 322.5 MHz, IFHigh 822.5 MHz.
using System.Collections.Generic;
using Agilent.Physics;

namespace Agilent.SAPhysics.ExternalMixing
{
    public class MixerSetup
    {
        public string MixerID = "None";
        public IFTypes IFType;
        public double IFFrequency;

        public void DeepCopy(MixerSetup source)
        {
            MixerID = source.MixerID;
            IFType = source.IFType;
            IFFrequency = source.IFFrequency;
        }

        public static bool operator ==(MixerSetup a, MixerSetup b)
        {
            if (ReferenceEquals(a, b))
                return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
                return false;
            return a.MixerID == b.MixerID && a.IFType == b.IFType && a.IFFrequency == b.IFFrequency;
        }

        public static bool operator !=(MixerSetup a, MixerSetup b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return this == obj as MixerSetup;
        }

        public override int GetHashCode()
        {
            return (MixerID ?? string.Empty).GetHashCode() ^ IFType.GetHashCode() ^ IFFrequency.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("{0} {1} {2} Hz", MixerID, IFType, IFFrequency);
        }
    }

    public static class ExtMixUtil
    {
        private static readonly Dictionary<IFTypes, double> s_ifFrequencies = new Dictionary<IFTypes, double>
        {
            { IFTypes.IFLow, 322.5e6 },
            { IFTypes.IFHigh, 822.5e6 }
        };

        /// <summary>
        /// A new setup for the mixer of the current setup, on the IF type's frequency from the mixer database.
        /// </summary>
        public static MixerSetup GetNewMixerSetupFromPhysics(MixerSetup current, IFTypes ifType)
        {
            MixerSetup setup = new MixerSetup();
            setup.DeepCopy(current);
            setup.IFType = ifType;
            setup.IFFrequency = s_ifFrequencies[ifType];
            return setup;
        }
    }
}
