/*
 * Checks the amplitude-correction lookups, the power-range parameters and the front-end ranging
 * built on them. PublishAmpcor and PublishMPAdapterAmpcor publish fresh system settings whose
 * correction tables come from Curve descriptions, and the tests then read the correction at one
 * frequency and input port. The ranging tests pass peak powers through RFInputPowerRangeUtils and
 * check the attenuation, noise floor and range against the ranging rule. That rule picks the
 * smallest multiple of 2 dB, from 0 to 70, that brings peak power plus external attenuation down
 * to the -10 dBm mixer target plus offset. The noise floor is -150 dBm plus attenuation minus
 * front-end gain.
 */
using System.Linq;
using Agilent.SA.Types;
using Agilent.SAPhysics.AttenuationMapping;
using Agilent.SAPhysics.PowerRanging;
using Xunit;

namespace Agilent.SA.MAC.Tests
{
    public class CorrectionsAndRangingTests : InstrumentTest
    {
        /// <summary>
        /// Describes one correction curve. By default it is enabled, on port 0, for device
        /// preAmpOn, with linear interpolation over 1 to 2 GHz, so a test sets only what it varies.
        /// Y has no default and must be given.
        /// </summary>
        private class Curve
        {
            public bool On = true;
            public int Port;
            public RfCorrectionRFIODevice Device = RfCorrectionRFIODevice.preAmpOn;
            public EnumLogLin Interpolation = EnumLogLin.kLinFreq;
            public double[] X = { 1e9, 2e9 };
            public double[] Y;
        }

        private static SAInputOutputProperties PublishAmpcor(params Curve[] curves)
        {
            SAInputOutputProperties system = PublishSystem();
            // The same device list is written for every RFIO port, so a curve's device is seen
            // whichever port's list the lookup consults.
            RfCorrectionRFIODevice[] devices = curves.Select(c => c.Device).ToArray();
            system.AmpcorApplyCorrections = true;
            system.AmpcorState = curves.Select(c => c.On).ToArray();
            system.AmpcorRfPort = curves.Select(c => (RfCorrectionPort)c.Port).ToArray();
            system.AmpcorRFIO1Device = system.AmpcorRFIO2Device = system.AmpcorRFIO3Device = system.AmpcorRFIO4Device = devices;
            system.AmpcorRFIOHDDevice = system.AmpcorRFIOFDDevice = devices;
            system.AmpcorFrequencyInterpolation = curves.Select(c => c.Interpolation).ToArray();
            system.AmpcorX = curves.Select(c => c.X).ToList();
            system.AmpcorY = curves.Select(c => c.Y).ToList();
            return system;
        }

        private static SAInputOutputProperties PublishMPAdapterAmpcor(bool useMPAdapter, params Curve[] curves)
        {
            SAInputOutputProperties system = PublishSystem();
            RfCorrectionRFIODevice[] devices = curves.Select(c => c.Device).ToArray();
            system.UseMPAdapter = useMPAdapter;
            system.MPAdapterAmpcorApplyCorrections = true;
            system.MPAdapterAmpcorState = curves.Select(c => c.On).ToArray();
            system.MPAdapterAmpcorRfPort = curves.Select(c => (MPAdapterRfCorrectionPort)c.Port).ToArray();
            system.MPAdapterAmpcorRFIO0Device = system.MPAdapterAmpcorRFIO1Device = system.MPAdapterAmpcorRFIO2Device = devices;
            system.MPAdapterAmpcorRFIO3Device = system.MPAdapterAmpcorRFIO4Device = system.MPAdapterAmpcorRFIO5Device = devices;
            system.MPAdapterAmpcorRFIO6Device = system.MPAdapterAmpcorRFIO7Device = devices;
            system.MPAdapterAmpcorFrequencyInterpolation = curves.Select(c => c.Interpolation).ToArray();
            system.MPAdapterAmpcorX = curves.Select(c => c.X).ToList();
            system.MPAdapterAmpcorY = curves.Select(c => c.Y).ToList();
            return system;
        }

        [Fact]
        public void AmplitudeCorrectionInterpolatesTheSystemTable()
        {
            PublishAmpcor(new Curve { Port = (int)RfCorrectionPort.rfCorrectionRFIO1, Y = new double[] { 1, 3 } });
            // Linear interpolation between (1 GHz, 1) and (2 GHz, 3) gives 2 at the halfway point.
            Assert.Equal(2.0, new AmplitudeCorrections().GetAmplitudeCorrection(1.5e9, RfInputPort.rfIOInput1), 9);
        }

        /// <summary>
        /// At 10 MHz on a 1 to 100 MHz table running from 0 to 10, linear interpolation gives
        /// 10·(10−1)/(100−1) ≈ 0.909. On a log-frequency scale 10 MHz is halfway between 1 and 100
        /// MHz, which gives 5.
        /// </summary>
        [Theory]
        [InlineData(EnumLogLin.kLinFreq, 10.0 * 9 / 99)]
        [InlineData(EnumLogLin.kLogFreq, 5.0)]
        public void InterpolatesLinearlyOrInLogFrequency(EnumLogLin interpolation, double expected)
        {
            PublishAmpcor(new Curve { Interpolation = interpolation, X = new[] { 1e6, 100e6 }, Y = new double[] { 0, 10 } });
            Assert.Equal(expected, new AmplitudeCorrections().GetAmplitudeCorrection(10e6, RfInputPort.rfInputInternal), 9);
        }

        [Fact]
        public void TakesTheTableEndsOutsideTheTableAndItsPointsOnThem()
        {
            // Below the table the first value, 1, holds, and above it the last value, 7. 4 MHz
            // lands on a point (30), 4.5 MHz is midway between 30 and 40 (35), and 5.5 MHz is
            // midway between 40 and 7 (23.5).
            PublishAmpcor(new Curve { X = new[] { 1e6, 2e6, 3e6, 4e6, 5e6, 6e6 }, Y = new double[] { 1, 10, 20, 30, 40, 7 } });
            AmplitudeCorrections corrections = new AmplitudeCorrections();
            Assert.Equal(1.0, corrections.GetAmplitudeCorrection(0.5e6, RfInputPort.rfInputInternal), 9);
            Assert.Equal(7.0, corrections.GetAmplitudeCorrection(9e6, RfInputPort.rfInputInternal), 9);
            Assert.Equal(30.0, corrections.GetAmplitudeCorrection(4e6, RfInputPort.rfInputInternal), 9);
            Assert.Equal(35.0, corrections.GetAmplitudeCorrection(4.5e6, RfInputPort.rfInputInternal), 9);
            Assert.Equal(23.5, corrections.GetAmplitudeCorrection(5.5e6, RfInputPort.rfInputInternal), 9);
        }

        [Fact]
        public void SumsTheEnabledCorrectionsForThePortAndItsDevices()
        {
            int rfio1 = (int)RfCorrectionPort.rfCorrectionRFIO1;
            // Of the curves on RFIO1 only the enabled preAmpOn curve (1) and the preAmpOff curve
            // (2) are expected to count, giving 3. The disabled curve, the RFIO2 curve and the
            // RFIO1 curve with device none are left out, and the last curve, on port 0, is the
            // only one counted for the internal input.
            PublishAmpcor(
                new Curve { Port = rfio1, Y = new double[] { 1, 1 } },
                new Curve { Port = rfio1, On = false, Y = new double[] { 10, 10 } },
                new Curve { Port = (int)RfCorrectionPort.rfCorrectionRFIO2, Y = new double[] { 100, 100 } },
                new Curve { Port = rfio1, Device = RfCorrectionRFIODevice.none, Y = new double[] { 1000, 1000 } },
                new Curve { Port = rfio1, Device = RfCorrectionRFIODevice.preAmpOff, Y = new double[] { 2, 2 } },
                new Curve { Device = RfCorrectionRFIODevice.none, Y = new double[] { 10000, 10000 } });
            AmplitudeCorrections corrections = new AmplitudeCorrections();
            Assert.Equal(3.0, corrections.GetAmplitudeCorrection(1.5e9, RfInputPort.rfIOInput1), 9);
            Assert.Equal(10000.0, corrections.GetAmplitudeCorrection(1.5e9, RfInputPort.rfInputInternal), 9);
        }

        [Fact]
        public void CorrectionsNotAppliedGiveZero()
        {
            SAInputOutputProperties system = PublishAmpcor(new Curve { Y = new double[] { 1, 1 } });
            // Turning AmpcorApplyCorrections off after publishing leaves a table in place, but the
            // lookup must then return 0.
            system.AmpcorApplyCorrections = false;
            Assert.Equal(0.0, new AmplitudeCorrections().GetAmplitudeCorrection(1.5e9, RfInputPort.rfInputInternal));
        }

        [Fact]
        public void MPAdapterCorrectionInterpolatesTheAdapterTable()
        {
            PublishMPAdapterAmpcor(true, new Curve { Port = (int)MPAdapterRfCorrectionPort.MPAdapterRfCorrectionRFIO1, Y = new double[] { 2, 4 } });
            // Midway between 2 and 4 on the adapter table gives 3.
            Assert.Equal(3.0, new MPAdapterAmplitudeCorrections().GetMPAdapterAmplitudeCorrection(1.5e9, MultiportAdapterInputPort.mpAdapterInputRFIO2), 9);
        }

        [Fact]
        public void MPAdapterCorrectionIsZeroUnlessTheAdapterIsUsed()
        {
            // UseMPAdapter is false, so the adapter table is ignored and the result is 0.
            PublishMPAdapterAmpcor(false, new Curve { Y = new double[] { 2, 4 } });
            Assert.Equal(0.0, new MPAdapterAmplitudeCorrections().GetMPAdapterAmplitudeCorrection(1.5e9, MultiportAdapterInputPort.mpAdapterInputRFIO1));
        }

        [Fact]
        public void PowerRangeIsReadFromTheMeasurementParameters()
        {
            // ExtGainDb 3 is expected back as external attenuation -3. The Auto front-end gain
            // mode gives MixerPowerTarget ranging with 0 dB gain, and each value becomes a
            // one-element array.
            Parameters data = new Parameters
            {
                { "Center Frequency", 2e9 },
                { "RangeInDbm", -5.0 },
                { "ExtGainDb", 3.0 },
                { "Peak To Mean Ratio For Standard", 8.0 },
                { "Mixer Level Offset", -2.0 },
                { "FrontEnd Gain Mode", new EnumParameter(Types.ManualAutoOff.Auto) }
            };
            RFInputPowerRange range = new RFInputPowerRange();
            range.Setup(data);
            RFInputPowerRange copy = new RFInputPowerRange();
            copy.CopyFrom(range);

            Assert.Equal(new[] { 2e9 }, copy.CenterFrequency);
            Assert.Equal(new[] { -5.0 }, copy.PeakPower);
            Assert.Equal(new[] { -3.0 }, copy.ExternalAtten);
            Assert.Equal(new[] { 8.0 }, copy.PeakToAveragePowerRatio);
            Assert.Equal(new[] { -2.0 }, copy.MixerLevelOffset);
            Assert.Equal(new[] { MAC.PowerRangingMode.MixerPowerTarget }, copy.RangingMode);
            Assert.Equal(new[] { 0.0 }, copy.FeGain);

            // Setting up the source again after the copy leaves the copy's PeakPower at -5, so the
            // copy does not follow later changes to its source.
            data["RangeInDbm"] = 0.0;
            range.Setup(data);
            Assert.Equal(new[] { -5.0 }, copy.PeakPower);
        }

        [Fact]
        public void PowerRangeDefaultsAndManualFrontEndGain()
        {
            Parameters data = new Parameters
            {
                { "Center Frequency", 2e9 },
                { "RangeInDbm", -5.0 },
                { "ExtGainDb", 0.0 },
                { "FrontEnd Gain Mode", new EnumParameter(Types.ManualAutoOff.Manual) },
                { "FrontEnd Gain", 12.0 }
            };
            RFInputPowerRange range = new RFInputPowerRange();
            range.Setup(data);

            // Without "Peak To Mean Ratio For Standard" or "Mixer Level Offset" the range falls
            // back to 10 and 0. Manual gain mode selects ManualFeGain and takes the value from
            // "FrontEnd Gain".
            Assert.Equal(10.0, range.PeakToAveragePowerRatio[0]);
            Assert.Equal(0.0, range.MixerLevelOffset[0]);
            Assert.Equal(MAC.PowerRangingMode.ManualFeGain, range.RangingMode[0]);
            Assert.Equal(12.0, range.FeGain[0]);
        }

        [Fact]
        public void FrontEndSetupIsRangedForThePeakPower()
        {
            // 5 dBm against the -10 dBm target is 15 dB too high, and rounding up to the 2 dB step
            // gives 16 dB.
            Assert.Equal(16.0, RFInputPowerRangeUtils.CalcFrontEndSetup(1e9, 5.0).MechAtten);

            bool success;
            double noiseFloor;
            // With offset -4 and 1 dB of external loss, 5 + 1 − (−10 − 4) = 20 dB, already a
            // multiple of the step. The noise floor is −150 + 20 = −130 dBm.
            IFrontEndSetup setup = RFInputPowerRangeUtils.CalcFrontEndSetup(out success, out noiseFloor, 1e9, 5.0, mixerLevelOffset: -4, externalAtten: 1);
            Assert.True(success);
            Assert.Equal(20.0, setup.MechAtten);
            Assert.Equal(-130.0, noiseFloor);

            // −20 dBm is 10 dB under the target, so the attenuation clamps at 0 and the noise
            // floor stays at −150 dBm.
            setup = RFInputPowerRangeUtils.CalcFrontEndSetup(out noiseFloor, 1e9, -20.0);
            Assert.Equal(0.0, setup.MechAtten);
            Assert.Equal(-150.0, noiseFloor);

            double min, max, step;
            // The lowest peak power that fits 0 dB is the −10 dBm target itself, and 70 dB more
            // gives 60 dBm. The step is the 2 dB attenuator step.
            RFInputPowerRangeUtils.CalcMinMaxStep(1e9, out min, out max, out step);
            Assert.Equal(new[] { -10.0, 60.0, 2.0 }, new[] { min, max, step });
        }

        [Fact]
        public void APeakPowerThatNothingFitsFailsWithItsNoiseFloor()
        {
            bool success;
            double noiseFloor;
            // 80 dBm needs 90 dB, more than the 70 dB maximum. Ranging fails but still reports a
            // 70 dB setup and its noise floor, −150 + 70 = −80 dBm.
            IFrontEndSetup setup = RFInputPowerRangeUtils.CalcFrontEndSetup(out success, out noiseFloor, 1e9, 80.0);
            Assert.False(success);
            Assert.Equal(70.0, setup.MechAtten);
            Assert.Equal(-80.0, noiseFloor);
        }

        [Fact]
        public void RangingModeGainAndExternalLossReachThePhysics()
        {
            // The requested gain reaches the setup only in ManualFeGain mode. In the default mode
            // the gain is 0 even when 12 is passed.
            Assert.Equal(12.0, RFInputPowerRangeUtils.CalcFrontEndSetup(1e9, 0.0, rangingMode: MAC.PowerRangingMode.ManualFeGain, feGain: 12).FeGain);
            Assert.Equal(0.0, RFInputPowerRangeUtils.CalcFrontEndSetup(1e9, 0.0, feGain: 12).FeGain);

            double min, max, step;
            // 5 dB of external loss lowers both ends of the range by 5, giving −15 and 55 dBm.
            RFInputPowerRangeUtils.CalcMinMaxStep(1e9, out min, out max, out step, externalAtten: 5);
            Assert.Equal(new[] { -15.0, 55.0, 2.0 }, new[] { min, max, step });
        }

        [Fact]
        public void AttenuationIsMappedToMechanicalElectronicAndSecondInput()
        {
            // The test expects 13 dB to split into 12 dB mechanical and 1 dB electronic
            // attenuation, with the second input taking the mechanical value.
            AttenuationFrontEndSetup setup = AttenuationMappingUtils.CalcFrontEndSetup(13);
            Assert.Equal(12.0, setup.MechaAttenuationValue);
            Assert.Equal(1.0, setup.ElecAttenuationValue);
            Assert.Equal(12.0, setup.SecondInputAttenuationValue);
        }
    }
}
