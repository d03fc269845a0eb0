// Stand-in for the maker's Agilent.SAPhysics.AttenuationMapping assembly: the attenuation mapping request.
// Rule: the mechanical attenuator takes the requested attenuation in 2 dB steps, up to 70 dB; the electronic
// attenuator takes the remainder; the second input, which has only the mechanical attenuator, takes the mechanical part.
using System;

namespace Agilent.SAPhysics.AttenuationMapping
{
    public class AttenuationFrontEndSetup
    {
        public double MechaAttenuationValue { get; set; }

        public double ElecAttenuationValue { get; set; }

        public double SecondInputAttenuationValue { get; set; }
    }

    public class CompleteEventArgs : EventArgs
    {
        public AttenuationFrontEndSetup Result;
    }

    public class AttenuationMappingRequest
    {
        public const double MaxMechAtten = 70.0;
        public const double MechAttenStep = 2.0;

        public double Attenuation;

        public CompleteEventArgs PreviewSettings()
        {
            double mech = Math.Max(0.0, Math.Min(MaxMechAtten, Math.Floor(Attenuation / MechAttenStep) * MechAttenStep));
            return new CompleteEventArgs
            {
                Result = new AttenuationFrontEndSetup
                {
                    MechaAttenuationValue = mech,
                    ElecAttenuationValue = Attenuation - mech,
                    SecondInputAttenuationValue = mech
                }
            };
        }
    }
}
