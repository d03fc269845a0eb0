/*
 * Exercises the instrument runtime helpers through xUnit facts: the named-method worker thread,
 * segment and mark timing that feeds speed markers and statistics, the event logger, the rolling
 * ID counter, physics error reporting and the personal folder lookup. Several facts assert on the
 * whole contents of shared static sinks such as SpeedMarkers.Marks, the DiagStats lists and
 * EventLog.Blocks, so they rely on each fact starting with those sinks empty and their switches
 * off. The EngineThread facts queue methods by name and read results only after DeleteThread or
 * SafeAbort returns, relying on those calls to settle the queued work first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Agilent.Physics;
using Agilent.SA.InstInterfaces;
using Xunit;

namespace Agilent.SA.MAC.Tests
{
    public class RuntimeTests : InstrumentTest
    {
        /// <summary>
        /// Shared measurement whose ID and Name appear in expected marker text as
        /// "#7:Measurement:Spectrum", with the type name between them; the name is kept because it
        /// differs from the type.
        /// </summary>
        private readonly Measurement m_spectrum = new Measurement { ID = 7, Name = "Spectrum" };

        /// <summary>
        /// Makes the three calls of one segment in order (start, mark, stop), which the facts
        /// expect as "starting...", the mark text, then "done".
        /// </summary>
        private void AcquireSegment()
        {
            ScpiDiagLogger.SegmentStart(m_spectrum, "acquire");
            ScpiDiagLogger.Mark(m_spectrum, "acquire", "half way");
            ScpiDiagLogger.SegmentStop(m_spectrum, "acquire");
        }

        [Fact]
        public void EngineThreadRunsASignalledMethodWithItsArgument()
        {
            object result = null;
            string threadName = null;
            using (EngineThread engine = new EngineThread("engine"))
            {
                // The lambda records the current thread name so the fact can show the method ran
                // on the engine's own thread, named by the constructor argument; 3 squared gives
                // 9.
                engine.AddMethod("square", arg => { result = (int)arg * (int)arg; threadName = Thread.CurrentThread.Name; });
                engine.SignalEvent("square", 3);
                // Reading result and threadName afterwards relies on DeleteThread letting the
                // signalled call finish first.
                engine.DeleteThread();
            }
            Assert.Equal(9, result);
            Assert.Equal("engine", threadName);
        }

        [Fact]
        public void EngineThreadRunsSignalledMethodsInOrder()
        {
            List<string> calls = new List<string>();
            EngineThread engine = new EngineThread("engine");
            engine.AddMethod("plain", () => calls.Add("plain"));
            engine.AddMethod("withArg", arg => calls.Add("withArg " + arg));

            // Mixing argument-less and argument-taking methods checks that one queue keeps signal
            // order across both kinds; each signal runs once, so plain appears twice.
            engine.SignalEvent("plain");
            engine.SignalEvent("withArg", 1);
            engine.SignalEvent("plain");
            engine.SignalEvent("withArg", 2);
            engine.DeleteThread();
            Assert.Equal(new[] { "plain", "withArg 1", "plain", "withArg 2" }, calls);
        }

        [Fact]
        public void EngineThreadRejectsUnknownMethodsAndUnwantedArguments()
        {
            using (EngineThread engine = new EngineThread("engine"))
            {
                engine.AddMethod("plain", () => { });
                // Empty or null names are rejected, and for null this holds for both AddMethod
                // overloads.
                Assert.Throws<ArgumentException>(() => engine.AddMethod("", () => { }));
                Assert.Throws<ArgumentException>(() => engine.AddMethod(null, () => { }));
                Assert.Throws<ArgumentException>(() => engine.AddMethod(null, arg => { }));
                Assert.Throws<ArgumentException>(() => engine.SignalEvent("unknown"));
                // A method added without a parameter may not be signalled with an argument, even
                // though its name is known.
                Assert.Throws<ArgumentException>(() => engine.SignalEvent("plain", 1));
            }
        }

        [Fact]
        public void SafeAbortDropsTheQueueWaitsForTheRunningMethodAndRaisesAborted()
        {
            ManualResetEventSlim started = new ManualResetEventSlim();
            ManualResetEventSlim release = new ManualResetEventSlim();
            bool blockFinished = false, laterRan = false, aborted = false;
            Thread worker = null;
            EngineThread engine = new EngineThread("engine");
            // The block method captures its thread and parks on release so the abort arrives while
            // it is still running.
            engine.AddMethod("block", () => { worker = Thread.CurrentThread; started.Set(); release.Wait(); blockFinished = true; });
            engine.AddMethod("later", () => laterRan = true);
            // The handler copies blockFinished at the moment Aborted is raised, so aborted ends up
            // true only if the event fires after the running method completed.
            engine.Aborted += (s, e) => aborted = blockFinished;

            engine.SignalEvent("block");
            engine.SignalEvent("later");
            // Waiting for started ensures later is still queued behind block when the abort
            // begins.
            started.Wait();
            // Release is set about 500 ms later from a pool task, so SafeAbort has to wait at
            // least that long for the running method.
            Task.Delay(500).ContinueWith(t => release.Set());
            engine.SafeAbort();
            Assert.True(aborted);

            engine.Dispose();
            // later was queued but never ran, showing the abort dropped the pending queue; the
            // worker thread has also ended by now.
            Assert.False(laterRan);
            Assert.False(worker.IsAlive);
        }

        [Fact]
        public void SegmentsAndMarksAreSentToTheCodeTimer()
        {
            SpeedMarkers.SpeedMarkerEnable = true;
            AcquireSegment();
            // A direct SpeedMarker.Mark lands unchanged in the same list after the segment's three
            // entries.
            SpeedMarker.Mark("scope");
            Assert.Equal(new[] { "#7:Measurement:Spectrum - acquire starting...", "#7:Measurement:Spectrum - acquire half way", "#7:Measurement:Spectrum - acquire done", "scope" }, SpeedMarkers.Marks);
        }

        [Fact]
        public void MarkerTextLeavesOutANameEqualToTheType()
        {
            SpeedMarkers.SpeedMarkerEnable = true;
            // A name equal to the type name gives "#3:Measurement" instead of repeating it as
            // "#3:Measurement:Measurement".
            ScpiDiagLogger.SegmentStart(new Measurement { ID = 3, Name = "Measurement" }, "setup");
            Assert.Equal(new[] { "#3:Measurement - setup starting..." }, SpeedMarkers.Marks);
        }

        [Fact]
        public void NothingIsSentWhileSpeedMarkersAndStatsAreOff()
        {
            // Only the DiagStats switch is raised; with speed markers disabled and the
            // ScpiDiagLogger stats switch at its starting level, a full segment still produces
            // nothing anywhere.
            DiagStats.DebugSwitch.Level = TraceLevel.Verbose;
            AcquireSegment();
            Assert.Empty(SpeedMarkers.Marks);
            Assert.Empty(DiagStats.Intervals);
            Assert.Empty(DiagStats.Markers);
        }

        [Fact]
        public void StatsReportIntervalsAtInfoAndMarkersAtVerbose()
        {
            ScpiDiagLogger.StatsDebugSwitch.Level = TraceLevel.Info;
            DiagStats.DebugSwitch.Level = TraceLevel.Info;
            // With the extra text overloads, the stop text "5 points" follows the elapsed
            // milliseconds, while the start text does not appear in the interval line.
            ScpiDiagLogger.SegmentStart(m_spectrum, "acquire", "start");
            ScpiDiagLogger.Mark(m_spectrum, "acquire", "half way");
            ScpiDiagLogger.SegmentStop(m_spectrum, "acquire", "5 points");
            Assert.Single(DiagStats.Intervals);
            // The pattern also allows exponent notation such as 1.2E-05 for very short intervals.
            Assert.Matches("^MAC #7:Measurement:Spectrum - acquire: [0-9.E-]+ ms 5 points$", DiagStats.Intervals[0]);
            // At Info the mark between start and stop is not reported.
            Assert.Empty(DiagStats.Markers);

            ScpiDiagLogger.StatsDebugSwitch.Level = TraceLevel.Verbose;
            DiagStats.DebugSwitch.Level = TraceLevel.Verbose;
            ScpiDiagLogger.Mark(m_spectrum, "acquire", "half way");
            // With both switches at Verbose, marks are reported with the same MAC prefix as
            // intervals; speed markers stay empty because they were never enabled here.
            Assert.Equal(new[] { "MAC #7:Measurement:Spectrum - acquire: half way" }, DiagStats.Markers);
            Assert.Empty(SpeedMarkers.Marks);
        }

        [Fact]
        public void TheStaticResetDropsTheCachedServices()
        {
            SpeedMarkers.SpeedMarkerEnable = true;
            ScpiDiagLogger.SegmentStart(m_spectrum, "acquire");
            CodeTimer.Timer newTimer = new CodeTimer.Timer { SpeedMarkerEnable = true };
            InstrumentServiceProvider.RegisterService(newTimer);

            // Registering the new timer alone does not redirect output; only after ResetAll does
            // the stop mark reach it, while the start mark stays with the earlier timer.
            StaticResetHandler.ResetAll();
            ScpiDiagLogger.SegmentStop(m_spectrum, "acquire");
            Assert.Equal(new[] { "#7:Measurement:Spectrum - acquire starting..." }, SpeedMarkers.Marks);
            Assert.Equal(new[] { "#7:Measurement:Spectrum - acquire done" }, newTimer.Marks);
        }

        [Fact]
        public void EventLoggerSendsBlocksToTheEventLog()
        {
            // Turning on the event log's recording flag is seen through both the static logger and
            // the wrapper.
            EventLog.IsRecording = true;
            InstrumentEventLoggerWrapper wrapper = new InstrumentEventLoggerWrapper();
            Assert.True(InstrumentEventLogger.IsRecording);
            Assert.True(wrapper.IsRecording);

            InstrumentEventLogger.SendXRayInformation("startup", new Dictionary<string, object> { { "duration", 1.5 } });
            wrapper.SendXRayBebopInformation("sweep", new Dictionary<string, object> { { "points", 1001 } }, BebopState.Measure);
            // Properties of the object become data entries: the null-valued one is left out and
            // the others are stored as strings, so Points 1001 becomes "1001".
            InstrumentEventLogger.SendObjToXRayIfLogging(new { Name = "Spectrum", Missing = (string)null, Points = 1001 }, "meas");

            Assert.Equal(new[] { "startup", "sweep", "meas" }, EventLog.Blocks.ConvertAll(b => b.Name));
            // Values passed in a dictionary keep their type, unlike the object path, which
            // converts them to strings.
            Assert.Equal(1.5, EventLog.Blocks[0].Data["duration"]);
            Assert.Equal(BebopState.Measure, EventLog.Blocks[1].State);
            Assert.Equal(new Dictionary<string, object> { { "Name", "Spectrum" }, { "Points", "1001" } }, EventLog.Blocks[2].Data);
        }

        [Fact]
        public void ObjectsAreSentOnlyWhileRecording()
        {
            // This first send happens while recording is off and must add nothing.
            InstrumentEventLogger.SendObjToXRayIfLogging(new { Name = "Spectrum" }, "meas");
            EventLog.IsRecording = true;
            InstrumentEventLogger.SendObjToXRayIfLogging(new { Name = "Spectrum" }, "meas");
            Assert.Single(EventLog.Blocks);
        }

        [Fact]
        public void NextIdIncreasesAndWrapsToZero()
        {
            int first = Diagnostics.NextID;
            Assert.Equal(first + 1, Diagnostics.NextID);

            // Reflection sets the private counter to int.MaxValue; the next read returns that
            // value and the one after wraps to 0 instead of going negative.
            typeof(Diagnostics).GetField("m_nextID", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, int.MaxValue);
            Assert.Equal(int.MaxValue, Diagnostics.NextID);
            Assert.Equal(0, Diagnostics.NextID);
        }

        [Fact]
        public void PhysicsErrorsAreReportedForTheirContext()
        {
            PhysicsInformation[] errors = { new PhysicsInformation("attenuator out of range") };
            // The text is prefixed with MEASURE and the context, and each error line ends with a
            // newline.
            Assert.Equal("MEASURE ranging: attenuator out of range" + Environment.NewLine, Diagnostics.ReportPhysicsErrors(errors, "ranging"));

            Hashtable errorsAndWarnings = new Hashtable();
            // The Hashtable overload stores the same message without the newline, under key 1000.
            Diagnostics.ReportPhysicsErrors(errors, "ranging", errorsAndWarnings);
            Assert.Equal("MEASURE ranging: attenuator out of range", errorsAndWarnings[1000]);
        }

        [Fact]
        public void PersonalFolderIsTheUsersDocuments()
        {
            // The helper must match the framework's Personal special folder exactly.
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.Personal), FileUtils.GetPersonalFolder());
        }
    }
}
