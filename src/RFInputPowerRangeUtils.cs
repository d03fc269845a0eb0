/*
 * Turns a requested center frequency, peak power and input options into a front-end setup. It does
 * this by filling one shared power-ranging request and asking it to preview settings. A private
 * property builds that request on first use through the physics request factory and seeds every
 * parameter as a one-element array, so each call writes index 0 and reads element 0 of the result.
 * Each public method locks the same object around the whole fill, preview and read sequence, so
 * concurrent callers cannot overwrite each other's inputs. The overloads differ in what they
 * report back: the setup alone, its noise floor, a success flag, or the allowed peak-power range
 * and step.
 */
using Agilent.SAPhysics.PowerRanging;
using Agilent.SA.InstInterfaces;
using Agilent.Physics;
using Agilent.SA.Utils;
using System.Diagnostics;

namespace Agilent.SA.MAC
{
	/// <summary>
	/// Static holder: callers never create an instance, and all state lives in the private static
	/// fields below.
	/// </summary>
	public static class RFInputPowerRangeUtils
	{
		// Wrap the power ranging call such that the center frequency,
		// reference setting, and peak power can be specified
		// and the centralized function will be called.
		public static IFrontEndSetup CalcFrontEndSetup(
                            double centerFrequency,
                            double peakPower,
                            double peakToAveragePowerRatio = 0,
                            double mixerLevelOffset = 0,
                            PowerRangingMode rangingMode = PowerRangingMode.MixerPowerTarget,
                            Agilent.Physics.SignalInput signalInput = SignalInput.Rf,
                            double feGain = 0,
                            double externalAtten = 0.0,
                            string[] extAmpCorIds = null)
		{
            // Holding the lock from the first write until the result is read keeps the shared
            // request's inputs and its preview consistent for one caller.
            lock (_syncRoot)
            {
                // The getter yields null when the factory builds no PowerRanging request; then no
                // setup can be computed and null is returned.
                if (PowerRangingReq != null)
                {
                    PowerRangingReq.CenterFrequency[0] = centerFrequency;
                    PowerRangingReq.PeakPower[0] = peakPower;
                    PowerRangingReq.PeakToAveragePowerRatio[0] = peakToAveragePowerRatio;
                    PowerRangingReq.MixerLevelOffset[0] = mixerLevelOffset;
                    // The public mode enum is mapped to the physics one; an unmapped value falls
                    // back to MixerPowerTarget.
                    PowerRangingReq.RangingMode[0] = PhysicsPowerRangingModeEnum(rangingMode);
                    PowerRangingReq.FrontEndGain[0] = feGain; // in external loss
                    // A fresh LossData on each call resets any loss fields not assigned below to
                    // their defaults, so a previous caller's loss data never carries over.
                    PowerRangingReq.ExternalLossData[0] = new Agilent.SAPhysics.PowerRanging.LossData(); // set default structure
                    PowerRangingReq.ExternalLossData[0].ExternalAtten = externalAtten;
                    PowerRangingReq.ExternalLossData[0].ExtAmpCorIDs = extAmpCorIds; // null unless using external preamp for reverse power
                    PowerRangingReq.SignalInput[0] = signalInput;

                    // PreviewSettings computes settings from the filled inputs and returns them in
                    // a CompleteEventArgs whose arrays line up with the one-element inputs.
                    Agilent.SAPhysics.PowerRanging.CompleteEventArgs result = PowerRangingReq.PreviewSettings();
                    // VerifyResult only asserts in debug builds, so in release a failed preview
                    // still returns element 0 of Result.
                    VerifyResult(result);

                    return result.Result[0];
                }
                else
                {
                    return null;
                }
            }
		}


		/// <summary>
		/// Same request as the first overload, but it also reports whether ranging succeeded and
		/// the noise floor the result carries.
		/// </summary>
		public static IFrontEndSetup CalcFrontEndSetup(
                            out bool rangeSuccess, 
                            out double noiseFloor, 
                            double centerFrequency, 
                            double peakPower, 
                            double peakToAveragePowerRatio = 0, 
                            double mixerLevelOffset = 0, 
                            PowerRangingMode rangingMode = PowerRangingMode.MixerPowerTarget, 
                            Agilent.Physics.SignalInput signalInput = SignalInput.Rf, 
                            double feGain = 0, 
                            double externalAtten = 0.0, 
                            string[] extAmpCorIds = null)
		{
            lock (_syncRoot)
            {
                // Out parameters must be assigned on every path, and -140.0 is the value reported
                // whenever the result carries no noise floor.
                noiseFloor = -140.0;  // Hard-coded floor for starters
                if (PowerRangingReq != null)
                {
                    PowerRangingReq.CenterFrequency[0] = centerFrequency;
                    PowerRangingReq.PeakPower[0] = peakPower;
                    PowerRangingReq.PeakToAveragePowerRatio[0] = peakToAveragePowerRatio;
                    PowerRangingReq.MixerLevelOffset[0] = mixerLevelOffset;
                    PowerRangingReq.RangingMode[0] = PhysicsPowerRangingModeEnum(rangingMode);
                    PowerRangingReq.FrontEndGain[0] = feGain; // in external loss
                    PowerRangingReq.ExternalLossData[0] = new Agilent.SAPhysics.PowerRanging.LossData(); // set default structure
                    PowerRangingReq.ExternalLossData[0].ExternalAtten = externalAtten;
                    PowerRangingReq.ExternalLossData[0].ExtAmpCorIDs = extAmpCorIds; // null unless using external preamp for reverse power
                    PowerRangingReq.SignalInput[0] = signalInput;

                    Agilent.SAPhysics.PowerRanging.CompleteEventArgs result = PowerRangingReq.PreviewSettings();
                    VerifyResult(result);
                    // Element 0 of Success is the only failure signal a release build gives the
                    // caller.
                    rangeSuccess = result.Success[0];
                    // NoiseFloor can be null on the result, in which case the -140.0 set above is
                    // kept; otherwise element 0 matches the single acquisition.
                    if (result.NoiseFloor != null) // default result (add to SA 9.40)
                        noiseFloor = result.NoiseFloor[0];

                    return result.Result[0];
                }
                else
                {
                    // With no request, both outputs are set to failure values and no setup is
                    // returned.
                    rangeSuccess = false;
                    noiseFloor = -140.0;
                    return null;
                }
             }
		}

		/// <summary>
		/// Reports the noise floor like the previous overload but has no success flag; a failed
		/// preview shows only through the debug assert.
		/// </summary>
		public static IFrontEndSetup CalcFrontEndSetup(
                            out double noiseFloor,
                            double centerFrequency, 
                            double peakPower, 
                            double peakToAveragePowerRatio = 0, 
                            double mixerLevelOffset = 0, 
                            PowerRangingMode rangingMode = PowerRangingMode.MixerPowerTarget, 
                            Agilent.Physics.SignalInput signalInput = SignalInput.Rf, 
                            double feGain = 0, 
                            double externalAtten = 0.0, 
                            string[] extAmpCorIds = null)
		{
            lock (_syncRoot)
            {
                noiseFloor = -140.0;
                if (PowerRangingReq != null)
                {
                    PowerRangingReq.CenterFrequency[0] = centerFrequency;
                    PowerRangingReq.PeakPower[0] = peakPower;
                    PowerRangingReq.PeakToAveragePowerRatio[0] = peakToAveragePowerRatio;
                    PowerRangingReq.MixerLevelOffset[0] = mixerLevelOffset;
                    PowerRangingReq.RangingMode[0] = PhysicsPowerRangingModeEnum(rangingMode);
                    PowerRangingReq.FrontEndGain[0] = feGain; // in external loss
                    PowerRangingReq.ExternalLossData[0] = new Agilent.SAPhysics.PowerRanging.LossData(); // set default structure
                    PowerRangingReq.ExternalLossData[0].ExternalAtten = externalAtten;
                    PowerRangingReq.ExternalLossData[0].ExtAmpCorIDs = extAmpCorIds; // null unless using external preamp for reverse power
                    PowerRangingReq.SignalInput[0] = signalInput;

                    Agilent.SAPhysics.PowerRanging.CompleteEventArgs result = PowerRangingReq.PreviewSettings();
                    VerifyResult(result);
                    if (result.NoiseFloor != null) // default result (add to SA 9.40)
                        noiseFloor = result.NoiseFloor[0];

                    return result.Result[0];
                }
                else
                {
                    noiseFloor = -140.0;
                    return null;
                }
            }
		}

		/// <summary>
		/// Asks for the peak-power limits at one frequency rather than for a setup. Peak power,
		/// peak-to-average ratio and mixer offset are written as 0, so the limits come only from
		/// frequency, mode, input, gain and external loss.
		/// </summary>
		public static void CalcMinMaxStep(
                            double centerFrequency, 
                            out double minPeakPowerInDb, 
                            out double maxPeakPowerInDb, 
                            out double peakPowerStepInDb,
                            PowerRangingMode rangingMode = PowerRangingMode.MixerPowerTarget, 
                            Agilent.Physics.SignalInput signalInput = SignalInput.Rf, 
                            double feGain = 0, 
                            double externalAtten = 0.0, 
                            string[] extAmpCorIds = null)
		{
            lock (_syncRoot)
            {
                // Do the calculation to get the result not the IFrontEndSetup, based on user inputs
                PowerRangingReq.CenterFrequency[0] = centerFrequency;
                PowerRangingReq.PeakPower[0] = 0; // 0 for compat with SA 8.70, 
                PowerRangingReq.PeakToAveragePowerRatio[0] = 0; // 0 for compat with SA 8.70
                PowerRangingReq.MixerLevelOffset[0] = 0; // 0 for compat with SA 8.70
                PowerRangingReq.RangingMode[0] = PhysicsPowerRangingModeEnum(rangingMode);
                PowerRangingReq.FrontEndGain[0] = feGain; // in external loss
                PowerRangingReq.ExternalLossData[0] = new Agilent.SAPhysics.PowerRanging.LossData(); // set default structure
                PowerRangingReq.ExternalLossData[0].ExternalAtten = externalAtten;
                PowerRangingReq.ExternalLossData[0].ExtAmpCorIDs = extAmpCorIds; // null unless using external preamp for reverse power
                PowerRangingReq.SignalInput[0] = signalInput;
                Agilent.SAPhysics.PowerRanging.CompleteEventArgs result = PowerRangingReq.PreviewSettings();
                VerifyResult(result);

                // These are single values on the result, not per-acquisition arrays, so no index
                // is used.
                minPeakPowerInDb = result.MinPeakPower;
                maxPeakPowerInDb = result.MaxPeakPower;
                peakPowerStepInDb = result.PeakPowerStep;
            }
		}





		// The request is a singleton so that it is shared by all callers.
		static private object _syncRoot = new object();
		/// <summary>
		/// Created by the PowerRangingReq getter on first successful construction and reused by
		/// every later call.
		/// </summary>
		static private PowerRangingRequest _powerRangingReq;
		static private PowerRangingRequest PowerRangingReq
		{
			// The getter has no lock of its own; every use of it in the methods above happens
			// inside lock(_syncRoot), so construction runs on one thread at a time.
			get 
            {
                if (_powerRangingReq == null)
                {
                    // get the factory so the physics core request manager can construct a new request for PowerRanging
                    IPhysicsRequestFactories physicsRequestFactories = InstrumentServiceProvider.GetService<IPhysicsRequestFactories>();
                    // The casts to PhysicsRequestFactory and PowerRangingRequest throw
                    // InvalidCastException if the service or factory returns another type.
                    PhysicsRequestFactory pFactory = (PhysicsRequestFactory)physicsRequestFactories.SAPhysicsRequestFactory;
                    _powerRangingReq = (PowerRangingRequest)pFactory.ConstructRequest("PowerRanging");
                    // When construction yields null the field stays null, so the next access tries
                    // the factory again.
                    if(_powerRangingReq != null)
                    {
                        // set default inputs that don't change
                        _powerRangingReq.NumAcquisitions = 1;
                        // These starting values are overwritten by every public method before each
                        // preview. Each array must exist with length 1 for those index-0 writes to
                        // succeed.
                        _powerRangingReq.CenterFrequency = new double[] { 1e9 };
                        _powerRangingReq.PeakPower = new double[] { 0 };
                        _powerRangingReq.PeakToAveragePowerRatio = new double[] { 0 };
                        _powerRangingReq.MixerLevelOffset = new double[] { 0 };
                        _powerRangingReq.RangingMode = new Agilent.SAPhysics.PowerRanging.PowerRangingMode[] { PhysicsPowerRangingModeEnum(PowerRangingMode.MixerPowerTarget) };
                        _powerRangingReq.FrontEndGain = new double[] { 0 };
                        _powerRangingReq.ExternalLossData = new LossData[] { new LossData() };
                        _powerRangingReq.SignalInput = new Agilent.Physics.SignalInput[]{Agilent.Physics.SignalInput.Rf};
                    }
                    else
                    {
                        _powerRangingReq = null;
                    }
                }
                return _powerRangingReq;
			}
		}


		/// <summary>
		/// Translates the MAC enum into the physics request's enum member of the same name, with
		/// one case per supported mode.
		/// </summary>
		private static Agilent.SAPhysics.PowerRanging.PowerRangingMode PhysicsPowerRangingModeEnum(MAC.PowerRangingMode mode)
		{
			switch (mode)
			{
                case PowerRangingMode.MixerPowerTarget:
					return Agilent.SAPhysics.PowerRanging.PowerRangingMode.MixerPowerTarget;
				case PowerRangingMode.NoiseFloor:
					return Agilent.SAPhysics.PowerRanging.PowerRangingMode.NoiseFloor;
				case PowerRangingMode.WcdmaAclr:
					return Agilent.SAPhysics.PowerRanging.PowerRangingMode.WcdmaAclr;
                case PowerRangingMode.ManualFeGain:
                    return Agilent.SAPhysics.PowerRanging.PowerRangingMode.ManualFeGain;
				// An unsupported mode is passed to AssertUtil.DebugAssert with a false condition,
				// then treated as MixerPowerTarget so the request still gets a valid mode.
				default:
                    AssertUtil.DebugAssert("RFInputPowerRangeUtil.PhysicsPowerRangingModeEnum", false, mode.ToString() + " is not supported.");
					return Agilent.SAPhysics.PowerRanging.PowerRangingMode.MixerPowerTarget; 
			};
		}

		/// <summary>
		/// Checks only element 0 of Success, matching the single acquisition. Debug.Assert is
		/// compiled out of release builds, so there this never stops the caller, and ErrorMsg
		/// appears only in the assert text.
		/// </summary>
		private static void VerifyResult(Agilent.SAPhysics.PowerRanging.CompleteEventArgs args)
		{
			Debug.Assert(args.Success[0], "PreviewSettings failed: " + args.ErrorMsg);
		}	
	}
}
