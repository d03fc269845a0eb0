// MacUtilities example: the instrument registers its services and publishes its input/output settings,
// then a measurement uses the library. Run: dotnet build examples/MacUtilitiesExample.csproj, then
// mono examples/bin/Debug/net48/MacUtilitiesExample.exe
using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.Common.MemoryManager;
using Agilent.SA.InstInterfaces;
using Agilent.SA.MAC;
using Agilent.SA.Types;
using Agilent.SAPhysics.AttenuationMapping;
using Agilent.SAPhysics.PowerRanging;

/// <summary>
/// Sets up the instrument side first: it registers an event notifier and a physics request factory,
/// then publishes a settings object that holds two amplitude correction curves. It then acts as a
/// measurement that reads corrections per port and frequency, computes front-end ranging and an
/// attenuation split, runs a handler on an engine thread and takes a float segment from an array
/// manager. At the end it sends two records to the event log and prints the blocks held by the
/// registered notifier. All registrations and settings are in place before any measurement call.
/// </summary>
public static class Program
{
    public static void Main()
    {
        // The instrument's part: its services, and its current settings with two correction curves on two ports.
        InstrumentEventNotifier eventLog = new InstrumentEventNotifier { IsRecording = true };
        // The registered instance is the same one whose Blocks are printed at the end.
        InstrumentServiceProvider.RegisterService<IInstrumentEventNotifier>(eventLog);
        InstrumentServiceProvider.RegisterService<IPhysicsRequestFactories>(new PhysicsRequestFactories());
        SAInputOutputProperties system = new SAInputOutputProperties("System");
        RfCorrectionRFIODevice[] devices = { RfCorrectionRFIODevice.preAmpOn, RfCorrectionRFIODevice.preAmpOff };
        system.AmpcorApplyCorrections = true;
        // Index 0 here and in the port, interpolation, X and Y arrays below describes the first
        // curve, and index 1 describes the second.
        system.AmpcorState = new[] { true, true };
        system.AmpcorRfPort = new[] { RfCorrectionPort.rfCorrectionRFIO1, RfCorrectionPort.rfCorrectionRFIO2 };
        // The chained assignment gives every RFIO port the same array instance, so changing one
        // element changes it for all of them.
        system.AmpcorRFIO1Device = system.AmpcorRFIO2Device = system.AmpcorRFIO3Device = system.AmpcorRFIO4Device = devices;
        system.AmpcorRFIOHDDevice = system.AmpcorRFIOFDDevice = devices;
        system.AmpcorFrequencyInterpolation = new[] { EnumLogLin.kLinFreq, EnumLogLin.kLogFreq };
        // The first curve spans 1 GHz to 3 GHz with values from 1 to 3, interpolated linearly. The
        // second spans 1 MHz to 1 GHz with values from 0 to -6, on a log frequency scale.
        system.AmpcorX = new List<double[]> { new[] { 1e9, 3e9 }, new[] { 1e6, 1e9 } };
        system.AmpcorY = new List<double[]> { new[] { 1.0, 3.0 }, new[] { 0.0, -6.0 } };
        SAInputOutputCurrentProxy.SystemCurrentPropertyValues = system;

        // A measurement's part.
        AmplitudeCorrections corrections = new AmplitudeCorrections();
        // Two ports times three frequencies print six lines.
        foreach (RfInputPort port in new[] { RfInputPort.rfIOInput1, RfInputPort.rfIOInput2 })
        {
            foreach (double frequency in new[] { 10e6, 100e6, 2e9 })
            {
                // Dividing by 1e6 shows the frequency in MHz, so 2e9 prints as 2000.
                Console.WriteLine("Amplitude correction on {0} at {1} MHz: {2:F2} dB", port, frequency / 1e6, corrections.GetAmplitudeCorrection(frequency, port));
            }
        }

        bool success;
        double noiseFloor, minPeak, maxPeak, peakStep;
        // The arguments are a 1 GHz frequency and a 5 dBm peak. Success and the noise floor come
        // back through out parameters.
        IFrontEndSetup frontEnd = RFInputPowerRangeUtils.CalcFrontEndSetup(out success, out noiseFloor, 1e9, 5.0);
        Console.WriteLine("Ranging a 5 dBm peak at 1 GHz: {0} dB mechanical attenuation, success {1}, noise floor {2} dBm", frontEnd.MechAtten, success, noiseFloor);
        RFInputPowerRangeUtils.CalcMinMaxStep(1e9, out minPeak, out maxPeak, out peakStep);
        Console.WriteLine("Peak powers covered at 1 GHz: {0} to {1} dBm in {2} dB steps", minPeak, maxPeak, peakStep);

        // The requested 13 dB comes back split across the mechanical, electronic and second-input
        // values printed below.
        AttenuationFrontEndSetup attenuation = AttenuationMappingUtils.CalcFrontEndSetup(13);
        Console.WriteLine("13 dB attenuation: {0} dB mechanical, {1} dB electronic, {2} dB on the second input",
            attenuation.MechaAttenuationValue, attenuation.ElecAttenuationValue, attenuation.SecondInputAttenuationValue);

        // The lambda captures this local, so a value the handler assigns is visible to the print
        // after the using block.
        double square = 0;
        using (EngineThread engine = new EngineThread("Example engine"))
        {
            // The handler unboxes arg as a double. The 1.5 literal passes, but a boxed int would
            // throw InvalidCastException.
            engine.AddMethod("square", arg => square = (double)arg * (double)arg);
            engine.SignalEvent("square", 1.5);
            // The using block disposes the engine after this call, even if an exception is thrown.
            engine.DeleteThread();
        }
        Console.WriteLine("EngineThread ran square(1.5) = {0}", square);

        ArrayManagerProvider provider = new ArrayManagerProvider();
        // Each manager is constructed with a size of 1024.
        provider.SetArrayManager(new ArrayManager<float>(1024), new ArrayManager<double>(1024));
        ArrayManagerObserver observer = new ArrayManagerObserver();
        ArraySegmentEx<float> trace = null;
        // The handler is subscribed before the provider is attached and the event is raised. Trace
        // stays null unless this handler runs.
        observer.AllocateArraySegments += (sender, args) => trace = observer.GetArrayManager<float>().GetSegment(401);
        observer.AddParentArrayManagerProvider(provider);
        provider.RaiseAllocateArraySegmentsEvent(true);
        // The handler requested 401 of the float manager's elements.
        Console.WriteLine("Trace segment of {0} floats at offset {1}; {2} floats left", trace.Count, trace.InnerLowerBound, observer.GetArrayManager<float>().RemainingLength);

        InstrumentEventLogger.SendXRayInformation("Trace", new Dictionary<string, object> { { "Points", trace.Count } });
        InstrumentEventLogger.SendObjToXRayIfLogging(frontEnd, "FrontEnd");
        foreach (EventLogBlock block in eventLog.Blocks)
        {
            // Each block's entries are printed as key=value pairs, separated by commas.
            Console.WriteLine("Event log block {0}: {1}", block.Name, string.Join(", ", block.Data.Select(entry => entry.Key + "=" + entry.Value)));
        }
    }
}
