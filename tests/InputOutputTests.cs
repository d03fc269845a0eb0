/*
 * Checks the input/output settings object and the proxy that publishes the system's current
 * settings. Tests change settings through properties, through the DataStore spec, through bound
 * Variables or by copying from the published system. They then check the Dirty flag, the copied
 * values and the difference text that SAInputOutputCurrentProxy.Same builds. Other tests cover the
 * replicate list, how the analog output and resource locks are resolved, the RF port NOM case,
 * mixer setups and the static reset of the published values. Every test starts from the reset made
 * by InstrumentTest, so no system settings are published until a test calls PublishSystem.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Agilent.Physics;
using Agilent.SA.InstInterfaces;
using Agilent.SA.Types;
using Agilent.SA.Utils;
using Keysight.SA.InstConfInterfaces;
using Xunit;

namespace Agilent.SA.MAC.Tests
{
    public class InputOutputTests : InstrumentTest
    {
        [Fact]
        public void SettersStoreIntoTheSpecAndMarkDirty()
        {
            SAInputOutputProperties props = new SAInputOutputProperties("meas");
            // Dirty is cleared first so that the next assertions show the setter itself raised it.
            props.Dirty = false;

            props.AuxIFFreq = 322.5e6;
            Assert.True(props.Dirty);
            Assert.Equal(322.5e6, props.DataStore.AuxIFFreq);

            // Changes made to a spec taken from DataStore show up in the properties and in Dirty
            // only once the spec is assigned back.
            SAInputOutputSpec spec = props.DataStore;
            spec.DCCoupled = true;
            props.Dirty = false;
            props.DataStore = spec;
            Assert.True(props.DCCoupled);
            Assert.True(props.Dirty);
            // SpecToString gives the spec's values separated by commas, starting with AnalogOut,
            // with 322500000 for the AuxIFFreq set above and True for DCCoupled. ToString prefixes
            // an instance number and the name, then lists Name=value pairs ending with Dirty.
            Assert.StartsWith("NotOutput,False,322500000,0,True,", SAInputOutputProperties.SpecToString(spec));
            Assert.Matches("^#[0-9]+-meas: AnalogOut=NotOutput,.*,AuxIFFreq=322500000,.*,Dirty=True$", props.ToString());

            spec.AmpcorApplyCorrections = true;
            props.DataStore = spec;
            Assert.True(props.AmpcorApplyCorrections);
            spec.MPAdapterAmpcorApplyCorrections = true;
            props.DataStore = spec;
            Assert.True(props.MPAdapterAmpcorApplyCorrections);
            spec.AmpcorRFIO4Device = new[] { RfCorrectionRFIODevice.preAmpOn };
            props.DataStore = spec;
            Assert.Same(spec.AmpcorRFIO4Device, props.AmpcorRFIO4Device);
            spec.MixerSetupIFType = IFTypes.IFHigh;
            props.DataStore = spec;
            Assert.Equal(IFTypes.IFHigh, props.MixerSetupIFType);

            // With tracing at Info, the AmpcorState setter runs with tracing on, and null is
            // accepted and read back as null.
            SAInputOutputPropertiesBase.m_TraceSwitch.Level = TraceLevel.Info;
            props.AmpcorState = new[] { true };
            props.AmpcorState = null;
            Assert.Null(props.AmpcorState);
        }

        [Fact]
        public void UnchangedValuesLeaveDirtyAlone()
        {
            SAInputOutputProperties props = new SAInputOutputProperties();
            props.AuxIFFreq = 1e6;
            props.AmpcorApplyCorrections = true;
            props.MPAdapterAmpcorApplyCorrections = true;
            // Dirty is cleared after the values are set, so writing the same AuxIFFreq again and
            // reassigning the unchanged DataStore must leave it false.
            props.Dirty = false;

            props.AuxIFFreq = 1e6;
            props.DataStore = props.DataStore;
            Assert.False(props.Dirty);
        }

        [Fact]
        public void NewSettingsCopyTheCurrentSystem()
        {
            // Before any system is published there is nothing to copy, so
            // CopySystemParameterValues returns false.
            Assert.False(new SAInputOutputProperties().CopySystemParameterValues());
            SAInputOutputProperties system = PublishSystem();
            system.AuxIFFreq = 1e6;
            system.RFInputPort = RfInputPort.rfIOInput2;

            // A new object takes the published system's values when it is built, so an immediate
            // copy finds nothing to change and returns false. Once the system changes DCCoupled,
            // the copy returns true and brings the new value across.
            SAInputOutputProperties props = new SAInputOutputProperties();
            Assert.Equal(1e6, props.AuxIFFreq);
            Assert.Equal(RfInputPort.rfIOInput2, props.RFInputPort);
            Assert.False(props.CopySystemParameterValues());

            system.DCCoupled = true;
            Assert.True(props.CopySystemParameterValues());
            Assert.True(props.DCCoupled);
        }

        [Fact]
        public void CopyingDeepCopiesTheMixerSetupAndReportsNoChangeTheSecondTime()
        {
            SAInputOutputProperties system = PublishSystem();
            SAInputOutputProperties props = new SAInputOutputProperties();
            system.GetNewMixerSetup(IFTypes.IFHigh);
            system.AmpcorApplyCorrections = true;

            // The first copy brings over the mixer setup and the correction flag and returns true.
            // A second copy right after returns false.
            Assert.True(props.CopySystemParameterValues());
            Assert.False(props.CopySystemParameterValues());
            Assert.True(props.AmpcorApplyCorrections);
            Assert.Equal(IFTypes.IFHigh, props.MixerSetupIFType);
            // The two mixer setups compare equal with == yet are separate objects, so changing the
            // system's IF frequency leaves the copy at the 822.5 MHz that IFHigh gave.
            Assert.True(props.MixerSetup == system.MixerSetup);
            Assert.NotSame(system.MixerSetup, props.MixerSetup);

            system.MixerSetup.IFFrequency = 1e9;
            Assert.Equal(822.5e6, props.MixerSetup.IFFrequency);
        }

        [Fact]
        public void ComparesWithTheCurrentSystem()
        {
            SAInputOutputProperties props = new SAInputOutputProperties("meas");
            // With no system published the comparison is expected to succeed. A freshly published
            // system with default values still matches, and one changed value makes it fail.
            Assert.True(props.SameAsCurrentSystem());

            SAInputOutputProperties system = PublishSystem();
            Assert.True(props.SameAsCurrentSystem());
            system.AuxIFFreq = 5e6;
            Assert.False(props.SameAsCurrentSystem());
        }

        [Fact]
        public void SameListsEachDifferingPropertyAligned()
        {
            SAInputOutputProperties a = new SAInputOutputProperties();
            SAInputOutputProperties b = new SAInputOutputProperties();
            a.AuxIFFreq = 123;
            a.RFInputPort = RfInputPort.rfIOInput1;

            string differences;
            Assert.False(SAInputOutputCurrentProxy.Same(a, "A", b, "B", out differences));
            // Each differing property gets its own line, joined by "\n" with no trailing newline.
            // Names are right-aligned to the longest name plus two spaces, so "AuxIFFreq" (9
            // letters) gets 4 spaces to line up with "RFInputPort" (11 letters) and its 2. The
            // first value is padded to its longest form plus one space, so "A=123" takes 8 spaces
            // to reach the 12 letters of "A=rfIOInput1" plus 1.
            Assert.Equal("    AuxIFFreq: A=123        B=0\n  RFInputPort: A=rfIOInput1 B=rfInputInternal", differences);
            // Equal settings give true and an empty string.
            Assert.True(SAInputOutputCurrentProxy.Same(a, "A", a, "A", out differences));
            Assert.Equal("", differences);
            b.MixerSetupIFType = IFTypes.IFHigh;
            Assert.False(SAInputOutputCurrentProxy.Same(b, "B", new SAInputOutputProperties(), "C", out differences));
            Assert.Equal("  MixerSetupIFType: B=IFHigh C=IFLow", differences);
        }

        [Fact]
        public void ApplySettingsCopiesEverySetting()
        {
            SAInputOutputProperties source = new SAInputOutputProperties();
            source.AuxIFFreq = 7e6;
            source.GetNewMixerSetup(IFTypes.IFHigh);
            source.AmpcorRFIO3Device = new[] { RfCorrectionRFIODevice.preAmpOn };
            source.AmpcorRFIO4Device = new[] { RfCorrectionRFIODevice.preAmpOff };
            SAInputOutputProperties target = new SAInputOutputProperties();

            source.ApplySettings(target);
            string differences;
            // differences serves as the assertion message, so a failure names each setting that
            // ApplySettings left out.
            Assert.True(SAInputOutputCurrentProxy.Same(source, "source", target, "target", out differences), differences);
        }

        [Fact]
        public void ReplicateListReachesEachObjectAddedUntilRemoved()
        {
            SAInputOutputProperties source = new SAInputOutputProperties();
            SAInputOutputProperties a = new SAInputOutputProperties();
            SAInputOutputProperties b = new SAInputOutputProperties();
            source.AddToReplicateList(a);
            source.AddToReplicateList(b);
            // a is added twice, yet a single RemoveFromReplicateList stops it from receiving 2.
            // RemoveAllFromReplicateList then stops b as well.
            source.AddToReplicateList(a);

            source.AuxIFFreq = 1;
            source.ApplySettingsToReplicateList();
            Assert.Equal(1, a.AuxIFFreq);
            Assert.Equal(1, b.AuxIFFreq);

            source.RemoveFromReplicateList(a);
            source.AuxIFFreq = 2;
            source.ApplySettingsToReplicateList();
            Assert.Equal(1, a.AuxIFFreq);
            Assert.Equal(2, b.AuxIFFreq);

            source.RemoveAllFromReplicateList();
            source.AuxIFFreq = 3;
            source.ApplySettingsToReplicateList();
            Assert.Equal(2, b.AuxIFFreq);
        }

        [Fact]
        public void VariablesAreBoundToTheSettings()
        {
            Variables variables = new Variables();
            SAInputOutputProperties props = new SAInputOutputProperties(variables);

            // Every public static field of SystemIONames is expected as a variable name, with none
            // missing and none extra. Both sides are sorted because Hashtable keys have no fixed
            // order.
            string[] names = typeof(SystemIONames).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => (string)f.GetValue(null)).ToArray();
            Assert.Equal(names.OrderBy(n => n), variables.Keys.Cast<string>().OrderBy(n => n));

            // The binding works both ways: a value set on the variable reaches the property, and a
            // value set on the property reaches the variable.
            variables[SystemIONames.AuxIFFreq].Value = 2e6;
            Assert.Equal(2e6, props.AuxIFFreq);
            props.RFInputPort = RfInputPort.rfIOInput3;
            Assert.Equal(RfInputPort.rfIOInput3, variables[SystemIONames.RfInputPort].Value);
        }

        [Fact]
        public void AValueOfTheWrongTypeLeavesThePropertyAsItWas()
        {
            Variables variables = new Variables();
            SAInputOutputProperties props = new SAInputOutputProperties();
            props.SetupVariables(variables);
            props.AuxIFFreq = 3e6;
            // The listener captures the trace written when the bound setter rejects the value. It
            // is removed right after the write, before any assertion can fail and leave it
            // attached to the global Trace listeners.
            StringWriter trace = new StringWriter();
            TextWriterTraceListener listener = new TextWriterTraceListener(trace);
            Trace.Listeners.Add(listener);
            SAInputOutputPropertiesBase.m_TraceSwitch.Level = TraceLevel.Error;

            // A string cannot be taken as the frequency. The property keeps 3e6, the variable is
            // set back to 3e6, and an error naming AuxIFFreq is traced.
            variables[SystemIONames.AuxIFFreq].Value = "three MHz";
            Trace.Listeners.Remove(listener);
            Assert.Equal(3e6, props.AuxIFFreq);
            Assert.Equal(3e6, variables[SystemIONames.AuxIFFreq].Value);
            Assert.Contains("Exception while invoking Setter for AuxIFFreq", trace.ToString());
        }

        /// <summary>
        /// Only an MXA with half-duplex RFIO on port NOM expects Dirty. There, setting the same
        /// port marks it, and so does merely reading RFInputPort. A PXA, a setup without half
        /// duplex, or another port leaves it clear.
        /// </summary>
        [Theory]
        [InlineData(ProductFamilyEnum.MXA, true, RfInputPort.NOM, true)]
        [InlineData(ProductFamilyEnum.PXA, true, RfInputPort.NOM, false)]
        [InlineData(ProductFamilyEnum.MXA, false, RfInputPort.NOM, false)]
        [InlineData(ProductFamilyEnum.MXA, true, RfInputPort.rfIOInput1, false)]
        public void PortNomMarksDirtyOnAnMxaWithHalfDuplexRfio(ProductFamilyEnum family, bool halfDuplex, RfInputPort port, bool dirty)
        {
            LicenseUtil.InstrumentProductFamily = family;
            Variables variables = new Variables();
            // The test supplies the half-duplex flag in a Hashtable stored under the
            // "PlatformDatabase" variable, keyed by IoUtils.HalfDuplexRFIOKey.
            variables.Add("PlatformDatabase", new Hashtable { { IoUtils.HalfDuplexRFIOKey, halfDuplex } });
            SAInputOutputProperties props = new SAInputOutputProperties(variables);
            props.RFInputPort = port;

            props.Dirty = false;
            props.RFInputPort = port;
            Assert.Equal(dirty, props.Dirty);

            props.Dirty = false;
            Assert.Equal(port, props.RFInputPort);
            Assert.Equal(dirty, props.Dirty);
        }

        [Fact]
        public void ResolvesEffectiveSettings()
        {
            SAInputOutputProperties props = new SAInputOutputProperties();
            props.AnalogOut = AnalogOutMode.ScreenVideo;
            Guid systemLock = Guid.NewGuid();
            Guid measurementLock = Guid.NewGuid();
            props.SystemResourcesLock = systemLock;

            // Without an analog-out conflict the resolved mode is the one that was set. A
            // non-empty measurement lock is preferred over the system lock.
            Assert.Equal(AnalogOutMode.ScreenVideo, props.ResolvedAnalogOut);
            Assert.Equal(measurementLock, props.ResolveResourceHandles(measurementLock));
            Assert.False(SAInputOutputPropertiesBase.ToBool(InputCoupling.AC));
            Assert.True(SAInputOutputPropertiesBase.ToBool(InputCoupling.DC));
            // The short form joins the first 4 and the last 4 of the 32 hex digits of the "N"
            // format with "...".
            string n = systemLock.ToString("N");
            Assert.Equal(n.Substring(0, 4) + "..." + n.Substring(28), SAInputOutputPropertiesBase.GuidToShortString(systemLock));
        }

        [Fact]
        public void AnAnalogOutConflictGivesNotOutput()
        {
            SAInputOutputProperties props = new SAInputOutputProperties();
            props.AnalogOut = AnalogOutMode.ScreenVideo;
            props.AnalogOutConflict = true;
            Assert.Equal(AnalogOutMode.NotOutput, props.ResolvedAnalogOut);
        }

        [Fact]
        public void ResourceHandlesTakeTheMeasurementLockElseTheSystemLock()
        {
            Guid systemLock = Guid.NewGuid();
            Guid measurementLock = Guid.NewGuid();
            // A non-empty measurement lock wins. Otherwise the system lock is used, and it may
            // itself be Guid.Empty.
            Assert.Equal(measurementLock, SAInputOutputPropertiesBase.ResolveResourceHandles(Guid.Empty, measurementLock, "meas"));
            Assert.Equal(Guid.Empty, SAInputOutputPropertiesBase.ResolveResourceHandles(Guid.Empty, Guid.Empty, "meas"));
            Assert.Equal(systemLock, SAInputOutputPropertiesBase.ResolveResourceHandles(systemLock, Guid.Empty, "meas"));
        }

        [Fact]
        public void GetNewMixerSetupTakesTheSetupForTheIfType()
        {
            SAInputOutputProperties props = new SAInputOutputProperties();
            props.Dirty = false;

            // IFHigh gives an IF frequency of 822.5 MHz, records the IF type and marks the
            // settings dirty.
            props.GetNewMixerSetup(IFTypes.IFHigh);
            Assert.Equal(822.5e6, props.MixerSetup.IFFrequency);
            Assert.Equal(IFTypes.IFHigh, props.MixerSetupIFType);
            Assert.True(props.Dirty);
        }

        [Fact]
        public void TheStaticResetClearsThePublishedCurrentValues()
        {
            ActiveSignalInputCurrentProxy.SystemCurrentPropertyValues = new ActiveSignalInput();
            BbiqInputCurrentProxy.SystemCurrentPropertyValues = new BbiqInput { HasBbiqHw = true };
            // Publishing the system settings leaves the published BBIQ input untouched. ResetAll
            // then clears all three published values.
            PublishSystem();
            Assert.True(BbiqInputCurrentProxy.SystemCurrentPropertyValues.HasBbiqHw);

            StaticResetHandler.ResetAll();
            Assert.Null(ActiveSignalInputCurrentProxy.SystemCurrentPropertyValues);
            Assert.Null(BbiqInputCurrentProxy.SystemCurrentPropertyValues);
            Assert.Null(SAInputOutputCurrentProxy.SystemCurrentPropertyValues);
        }
    }
}
