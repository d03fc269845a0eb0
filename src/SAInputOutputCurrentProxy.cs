/*
 * Holds one shared, static set of current input/output settings that a client installs, and offers
 * two services over it: copying its values onto another settings object, and comparing two
 * settings objects field by field. A client stores the shared instance through
 * SystemCurrentPropertyValues, and a reset hook registered by the static constructor clears it
 * back to null. CopySystemParameterValues writes each master value into the target only where the
 * two differ, and reports whether anything was written. Same builds an aligned,
 * one-line-per-difference text report, and SameAsCurrentSystem is Same with the master as the
 * second operand labelled "System". While no master is installed, copying does nothing and
 * comparisons against the master report a match.
 */
using Agilent.SA.InstInterfaces;
using System.Collections.Generic;
using System.Text;

namespace Agilent.SA.MAC
{
  /// <summary>
  /// Provide a snapshot of the current instrument input/output settings as an
  /// ISAInputOutputProperties.
  /// Note: now that current IO values and IO preset values are in different
  /// interfaces, it's not clear whether we need this proxy class anymore.
  /// I kept the proxy in some form since it's not as simple as keeping
  /// ISAInputOutputProperties directly: m_MasterProperties must be static,
  /// and the client can't be made to initialize it.
  /// The SA Visual Acceptance test in SA.BSY, SA.VA.VisualAcceptanceTests.cs,
  /// contains tests which help to ensure that this class works properly.
  /// </summary>
  public abstract class SAInputOutputCurrentProxy
  {

    /// <summary>
    /// The static constructor runs once, before any static member of the class is first used. That
    /// guarantees the reset hook below is registered before the shared settings can be read,
    /// written, copied or compared.
    /// </summary>
    static SAInputOutputCurrentProxy()
    {
      // Registers Reset with the shared reset handler under this type, so that whatever drives
      // that handler can drop the stored settings without knowing this class. Reset has to stay a
      // parameterless static void method for this delegate construction to compile.
      Agilent.SA.InstInterfaces.StaticResetHandler.Register(typeof(SAInputOutputCurrentProxy),
        new Agilent.SA.InstInterfaces.StaticResetDelegate(Reset));
    }

    /// <summary>
    /// Reached only through the delegate registered above. Because it is private, code outside the
    /// class can clear the master only by assigning null through SystemCurrentPropertyValues, which
    /// has the same effect.
    /// </summary>
    private static void Reset()
    {
      // After this line, CopySystemParameterValues returns false without touching its argument,
      // and SameAsCurrentSystem returns true with an empty difference string. Both stay that way
      // until a client installs a new instance.
      m_MasterProperties = null;
    }

    /// <summary>
    /// Clients must be responsible for populating the ISAInputOutputProperties instance
    /// </summary>
    public static ISAInputOutputProperties SystemCurrentPropertyValues
    {
      // Stores the caller's reference, not a copy. Later changes made through that same object are
      // therefore seen by every later copy or comparison that uses the master.
      set { m_MasterProperties = value; }
      // Returns the shared reference itself, so a caller that modifies the returned object changes
      // the master for every other user.
      get { return m_MasterProperties; }
    }

    /// <summary>
    /// Starts as null and stays null until a client assigns it. Derived classes can also read or
    /// replace it directly, because it is protected.
    /// </summary>
    protected static ISAInputOutputProperties m_MasterProperties = null;

    /// <summary>
    /// Copy all values from m_MasterProperties to ioProperties.  Return true if any were changed.
    /// </summary>
    public static bool CopySystemParameterValues(ISAInputOutputProperties ioProperties)
    {
      // With no master installed, the target is left untouched and the call reports no change. The
      // argument is not checked: once a master is present, a null ioProperties throws
      // NullReferenceException at the first property read.
      if (m_MasterProperties == null)
        return false;

      // Set once any field is written and never cleared again, so the result is true if at least
      // one field differed. For example, if only Trigger2Out differs, the method makes exactly one
      // setter call and returns true.
      bool anyChanged = false;

      //
      // Copy each setting from the master to the local proxy
      //
      if (ioProperties.AnalogOut != m_MasterProperties.AnalogOut)
      {
        // Each block writes only when the values differ, so a target that already matches the
        // master receives no setter calls at all and the method returns false. Any field added to
        // the interface needs a block here and a matching block in Same; otherwise it is neither
        // copied nor compared.
        ioProperties.AnalogOut = m_MasterProperties.AnalogOut;
        anyChanged = true;
      }

      if (ioProperties.AnalogOutConflict != m_MasterProperties.AnalogOutConflict)
      {
        ioProperties.AnalogOutConflict = m_MasterProperties.AnalogOutConflict;
        anyChanged = true;
      }

      if (ioProperties.AuxIFFreq != m_MasterProperties.AuxIFFreq)
      {
        ioProperties.AuxIFFreq = m_MasterProperties.AuxIFFreq;
        anyChanged = true;
      }

      if (ioProperties.AuxIFOut != m_MasterProperties.AuxIFOut)
      {
        ioProperties.AuxIFOut = m_MasterProperties.AuxIFOut;
        anyChanged = true;
      }

      if (ioProperties.DCCoupled != m_MasterProperties.DCCoupled)
      {
        ioProperties.DCCoupled = m_MasterProperties.DCCoupled;
        anyChanged = true;
      }

      // The external reference fields are copied independently of FrequencyReferenceSource. All of
      // them are written whenever they differ, whatever the source setting is.
      if (ioProperties.ExternalReferenceFreqLockBW != m_MasterProperties.ExternalReferenceFreqLockBW)
      {
        ioProperties.ExternalReferenceFreqLockBW = m_MasterProperties.ExternalReferenceFreqLockBW;
        anyChanged = true;
      }

      if (ioProperties.ExternalReferenceFrequency != m_MasterProperties.ExternalReferenceFrequency)
      {
        ioProperties.ExternalReferenceFrequency = m_MasterProperties.ExternalReferenceFrequency;
        anyChanged = true;
      }

      if (ioProperties.FrequencyReferenceSource != m_MasterProperties.FrequencyReferenceSource)
      {
        ioProperties.FrequencyReferenceSource = m_MasterProperties.FrequencyReferenceSource;
        anyChanged = true;
      }

      if (ioProperties.RFSignalInput != m_MasterProperties.RFSignalInput)
      {
        ioProperties.RFSignalInput = m_MasterProperties.RFSignalInput;
        anyChanged = true;
      }

      if (ioProperties.RFInputPort != m_MasterProperties.RFInputPort)
      {
        ioProperties.RFInputPort = m_MasterProperties.RFInputPort;
        anyChanged = true;
      }

      if (ioProperties.IobCustomOutput != m_MasterProperties.IobCustomOutput)
      {
        ioProperties.IobCustomOutput = m_MasterProperties.IobCustomOutput;
        anyChanged = true;
      }

      if (ioProperties.MixerSetup != m_MasterProperties.MixerSetup)
      {
        // Unlike every other field, MixerSetup is not reassigned. The target keeps its own
        // MixerSetup object, and DeepCopy fills that object from the master's, so the two property
        // sets do not end up sharing one instance. Whether the != test above compares contents or
        // references depends on the operators of that type.
        ioProperties.MixerSetup.DeepCopy(m_MasterProperties.MixerSetup);
        anyChanged = true;
      }

      if (ioProperties.MixerSetupIFType != m_MasterProperties.MixerSetupIFType)
      {
        ioProperties.MixerSetupIFType = m_MasterProperties.MixerSetupIFType;
        anyChanged = true;
      }

      if (ioProperties.SystemResourcesLock != m_MasterProperties.SystemResourcesLock)
      {
        ioProperties.SystemResourcesLock = m_MasterProperties.SystemResourcesLock;
        anyChanged = true;
      }

      // Each of the four trigger outputs has a separate polarity field. The output and its
      // polarity are compared and copied independently, so a target can receive a new polarity
      // while keeping its output setting.
      if (ioProperties.Trigger1Out != m_MasterProperties.Trigger1Out)
      {
        ioProperties.Trigger1Out = m_MasterProperties.Trigger1Out;
        anyChanged = true;
      }

      if (ioProperties.Trigger1OutPolarity != m_MasterProperties.Trigger1OutPolarity)
      {
        ioProperties.Trigger1OutPolarity = m_MasterProperties.Trigger1OutPolarity;
        anyChanged = true;
      }

      if (ioProperties.Trigger2Out != m_MasterProperties.Trigger2Out)
      {
        ioProperties.Trigger2Out = m_MasterProperties.Trigger2Out;
        anyChanged = true;
      }

      if (ioProperties.Trigger2OutPolarity != m_MasterProperties.Trigger2OutPolarity)
      {
        ioProperties.Trigger2OutPolarity = m_MasterProperties.Trigger2OutPolarity;
        anyChanged = true;
      }

      if (ioProperties.Trigger3Out != m_MasterProperties.Trigger3Out)
      {
        ioProperties.Trigger3Out = m_MasterProperties.Trigger3Out;
        anyChanged = true;
      }

      if (ioProperties.Trigger3OutPolarity != m_MasterProperties.Trigger3OutPolarity)
      {
        ioProperties.Trigger3OutPolarity = m_MasterProperties.Trigger3OutPolarity;
        anyChanged = true;
      }

      if (ioProperties.Trigger4Out != m_MasterProperties.Trigger4Out)
      {
        ioProperties.Trigger4Out = m_MasterProperties.Trigger4Out;
        anyChanged = true;
      }

      if (ioProperties.Trigger4OutPolarity != m_MasterProperties.Trigger4OutPolarity)
      {
        ioProperties.Trigger4OutPolarity = m_MasterProperties.Trigger4OutPolarity;
        anyChanged = true;
      }

      // Each PXI trigger output group has three fields: output, polarity and line. Each one is
      // copied on its own, with no check that the three stay consistent with each other.
      if (ioProperties.PxiAnaTriggerOut != m_MasterProperties.PxiAnaTriggerOut)
      {
        ioProperties.PxiAnaTriggerOut = m_MasterProperties.PxiAnaTriggerOut;
        anyChanged = true;
      }

      if (ioProperties.PxiAnaTriggerOutPolarity != m_MasterProperties.PxiAnaTriggerOutPolarity)
      {
        ioProperties.PxiAnaTriggerOutPolarity = m_MasterProperties.PxiAnaTriggerOutPolarity;
        anyChanged = true;
      }

      if (ioProperties.PxiAnaTriggerOutLine != m_MasterProperties.PxiAnaTriggerOutLine)
      {
        ioProperties.PxiAnaTriggerOutLine = m_MasterProperties.PxiAnaTriggerOutLine;
        anyChanged = true;
      }

      if (ioProperties.PxiSrcTriggerOut != m_MasterProperties.PxiSrcTriggerOut)
      {
        ioProperties.PxiSrcTriggerOut = m_MasterProperties.PxiSrcTriggerOut;
        anyChanged = true;
      }

      if (ioProperties.PxiSrcTriggerOutPolarity != m_MasterProperties.PxiSrcTriggerOutPolarity)
      {
        ioProperties.PxiSrcTriggerOutPolarity = m_MasterProperties.PxiSrcTriggerOutPolarity;
        anyChanged = true;
      }

      if (ioProperties.PxiSrcTriggerOutLine != m_MasterProperties.PxiSrcTriggerOutLine)
      {
        ioProperties.PxiSrcTriggerOutLine = m_MasterProperties.PxiSrcTriggerOutLine;
        anyChanged = true;
      }

      if (ioProperties.UseRFPreselector != m_MasterProperties.UseRFPreselector)
      {
        ioProperties.UseRFPreselector = m_MasterProperties.UseRFPreselector;
        anyChanged = true;
      }

      // This block covers the amplitude-correction fields for the main RF path: the apply and
      // state flags, the port, one device per RF I/O connector, interpolation and the X/Y values.
      // All of them are compared with != and copied like plain values.
      if (ioProperties.AmpcorApplyCorrections != m_MasterProperties.AmpcorApplyCorrections)
      {
        ioProperties.AmpcorApplyCorrections = m_MasterProperties.AmpcorApplyCorrections;
        anyChanged = true;
      }

      if (ioProperties.AmpcorState != m_MasterProperties.AmpcorState)
      {
        ioProperties.AmpcorState = m_MasterProperties.AmpcorState;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRfPort != m_MasterProperties.AmpcorRfPort)
      {
        ioProperties.AmpcorRfPort = m_MasterProperties.AmpcorRfPort;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIO1Device != m_MasterProperties.AmpcorRFIO1Device)
      {
        ioProperties.AmpcorRFIO1Device = m_MasterProperties.AmpcorRFIO1Device;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIO2Device != m_MasterProperties.AmpcorRFIO2Device)
      {
        ioProperties.AmpcorRFIO2Device = m_MasterProperties.AmpcorRFIO2Device;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIO3Device != m_MasterProperties.AmpcorRFIO3Device)
      {
        ioProperties.AmpcorRFIO3Device = m_MasterProperties.AmpcorRFIO3Device;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIO4Device != m_MasterProperties.AmpcorRFIO4Device)
      {
        ioProperties.AmpcorRFIO4Device = m_MasterProperties.AmpcorRFIO4Device;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIOHDDevice != m_MasterProperties.AmpcorRFIOHDDevice)
      {
        ioProperties.AmpcorRFIOHDDevice = m_MasterProperties.AmpcorRFIOHDDevice;
        anyChanged = true;
      }

      if (ioProperties.AmpcorRFIOFDDevice != m_MasterProperties.AmpcorRFIOFDDevice)
      {
        ioProperties.AmpcorRFIOFDDevice = m_MasterProperties.AmpcorRFIOFDDevice;
        anyChanged = true;
      }

      if (ioProperties.AmpcorFrequencyInterpolation != m_MasterProperties.AmpcorFrequencyInterpolation)
      {
        ioProperties.AmpcorFrequencyInterpolation = m_MasterProperties.AmpcorFrequencyInterpolation;
        anyChanged = true;
      }

      if (ioProperties.AmpcorX != m_MasterProperties.AmpcorX)
      {
        ioProperties.AmpcorX = m_MasterProperties.AmpcorX;
        anyChanged = true;
      }

      if (ioProperties.AmpcorY != m_MasterProperties.AmpcorY)
      {
        ioProperties.AmpcorY = m_MasterProperties.AmpcorY;
        anyChanged = true;
      }

      // The adapter's correction fields mirror the main-path block above, but use devices RFIO0 to
      // RFIO7 instead of RFIO1 to RFIO4 plus HD and FD. The two blocks must be edited separately
      // when fields change.
      if (ioProperties.MPAdapterAmpcorApplyCorrections != m_MasterProperties.MPAdapterAmpcorApplyCorrections)
      {
        ioProperties.MPAdapterAmpcorApplyCorrections = m_MasterProperties.MPAdapterAmpcorApplyCorrections;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorState != m_MasterProperties.MPAdapterAmpcorState)
      {
        ioProperties.MPAdapterAmpcorState = m_MasterProperties.MPAdapterAmpcorState;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRfPort != m_MasterProperties.MPAdapterAmpcorRfPort)
      {
        ioProperties.MPAdapterAmpcorRfPort = m_MasterProperties.MPAdapterAmpcorRfPort;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO0Device != m_MasterProperties.MPAdapterAmpcorRFIO0Device)
      {
        ioProperties.MPAdapterAmpcorRFIO0Device = m_MasterProperties.MPAdapterAmpcorRFIO0Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO1Device != m_MasterProperties.MPAdapterAmpcorRFIO1Device)
      {
        ioProperties.MPAdapterAmpcorRFIO1Device = m_MasterProperties.MPAdapterAmpcorRFIO1Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO2Device != m_MasterProperties.MPAdapterAmpcorRFIO2Device)
      {
        ioProperties.MPAdapterAmpcorRFIO2Device = m_MasterProperties.MPAdapterAmpcorRFIO2Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO3Device != m_MasterProperties.MPAdapterAmpcorRFIO3Device)
      {
        ioProperties.MPAdapterAmpcorRFIO3Device = m_MasterProperties.MPAdapterAmpcorRFIO3Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO4Device != m_MasterProperties.MPAdapterAmpcorRFIO4Device)
      {
        ioProperties.MPAdapterAmpcorRFIO4Device = m_MasterProperties.MPAdapterAmpcorRFIO4Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO5Device != m_MasterProperties.MPAdapterAmpcorRFIO5Device)
      {
        ioProperties.MPAdapterAmpcorRFIO5Device = m_MasterProperties.MPAdapterAmpcorRFIO5Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO6Device != m_MasterProperties.MPAdapterAmpcorRFIO6Device)
      {
        ioProperties.MPAdapterAmpcorRFIO6Device = m_MasterProperties.MPAdapterAmpcorRFIO6Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorRFIO7Device != m_MasterProperties.MPAdapterAmpcorRFIO7Device)
      {
        ioProperties.MPAdapterAmpcorRFIO7Device = m_MasterProperties.MPAdapterAmpcorRFIO7Device;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorFrequencyInterpolation != m_MasterProperties.MPAdapterAmpcorFrequencyInterpolation)
      {
        ioProperties.MPAdapterAmpcorFrequencyInterpolation = m_MasterProperties.MPAdapterAmpcorFrequencyInterpolation;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorX != m_MasterProperties.MPAdapterAmpcorX)
      {
        ioProperties.MPAdapterAmpcorX = m_MasterProperties.MPAdapterAmpcorX;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterAmpcorY != m_MasterProperties.MPAdapterAmpcorY)
      {
        ioProperties.MPAdapterAmpcorY = m_MasterProperties.MPAdapterAmpcorY;
        anyChanged = true;
      }

      // The adapter's enable, input port and preamp settings are copied after its correction
      // fields. The copy order here is only the order of the setter calls.
      if (ioProperties.UseMPAdapter != m_MasterProperties.UseMPAdapter)
      {
        ioProperties.UseMPAdapter = m_MasterProperties.UseMPAdapter;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterInputPort != m_MasterProperties.MPAdapterInputPort)
      {
        ioProperties.MPAdapterInputPort = m_MasterProperties.MPAdapterInputPort;
        anyChanged = true;
      }

      if (ioProperties.MPAdapterPreamp != m_MasterProperties.MPAdapterPreamp)
      {
        ioProperties.MPAdapterPreamp = m_MasterProperties.MPAdapterPreamp;
        anyChanged = true;
      }

      // The last field copied. Its block is the last chance to set anyChanged before the result is
      // returned.
      if (ioProperties.ServiceLoMode != m_MasterProperties.ServiceLoMode)
      {
        ioProperties.ServiceLoMode = m_MasterProperties.ServiceLoMode;
        anyChanged = true;
      }

      // True if at least one setter or DeepCopy call was made above, and false if every field
      // already matched.
      return anyChanged;
    }

    /// <summary>
    /// Compares against the master with the master as the B side labelled "System", so in each
    /// report row the caller's value comes first and the master's value second. If no master is
    /// installed, Same's null check on its B argument makes this return true with an empty string.
    /// </summary>
    public static bool SameAsCurrentSystem(ISAInputOutputProperties ioProperties,
                                           string ioPropertiesName,
                                           out string differences)
    {
      return Same(ioProperties, ioPropertiesName, m_MasterProperties, "System", out differences);
    }

    /// <summary>
    /// Determine if instance properties ioPropA and ioPropB are the same.  If not equal, return a list
    /// of differences in the string 'differences'.
    /// </summary>
    public static bool Same(ISAInputOutputProperties ioPropA,
                            string ioPropAName,
                            ISAInputOutputProperties ioPropB,
                            string ioPropBName,
                            out string differences)
    {
      // Only the B side is null-checked. A null B counts as a match, while a null A throws at the
      // first property read. differences is an out parameter, so it must be assigned before this
      // early return.
      if (ioPropB == null)
      {
        differences = "";
        return true;
      }

      // Stays true only while every compared pair is equal. It becomes false exactly when a label
      // is added to propertyNames, so at the end it equals propertyNames.Count == 0.
      bool same = true;

      // Three parallel lists: index i in each one refers to the same differing property. Every
      // block must add to all three together, or the report will pair a label with the wrong
      // values.
      List<string> propertyNames = new List<string>();
      List<string> aVals = new List<string>();
      List<string> bVals = new List<string>();

      //
      // Loop through all properties and compare values.  Build strings for
      // the difference list.
      //
      if (ioPropA.AnalogOut != ioPropB.AnalogOut)
      {
        // Values are converted with ToString as soon as a difference is found. The formatting loop
        // below then measures and prints only strings, whatever the original field types were.
        propertyNames.Add("AnalogOut");
        aVals.Add(ioPropA.AnalogOut.ToString());
        bVals.Add(ioPropB.AnalogOut.ToString());
        same = false;
      }

      if (ioPropA.AnalogOutConflict != ioPropB.AnalogOutConflict)
      {
        // The report label here is shorter than the property name, as it is for
        // SystemResourcesLock below. Searching the output for the property name will not find
        // these rows.
        propertyNames.Add("AOConflict");
        aVals.Add(ioPropA.AnalogOutConflict.ToString());
        bVals.Add(ioPropB.AnalogOutConflict.ToString());
        same = false;
      }

      if (ioPropA.AuxIFFreq != ioPropB.AuxIFFreq)
      {
        propertyNames.Add("AuxIFFreq");
        aVals.Add(ioPropA.AuxIFFreq.ToString());
        bVals.Add(ioPropB.AuxIFFreq.ToString());
        same = false;
      }

      if (ioPropA.AuxIFOut != ioPropB.AuxIFOut)
      {
        propertyNames.Add("AuxIFOut");
        aVals.Add(ioPropA.AuxIFOut.ToString());
        bVals.Add(ioPropB.AuxIFOut.ToString());
        same = false;
      }

      if (ioPropA.DCCoupled != ioPropB.DCCoupled)
      {
        propertyNames.Add("DCCoupled");
        aVals.Add(ioPropA.DCCoupled.ToString());
        bVals.Add(ioPropB.DCCoupled.ToString());
        same = false;
      }

      if (ioPropA.ExternalReferenceFreqLockBW != ioPropB.ExternalReferenceFreqLockBW)
      {
        propertyNames.Add("ExternalReferenceFreqLockBW");
        aVals.Add(ioPropA.ExternalReferenceFreqLockBW.ToString());
        bVals.Add(ioPropB.ExternalReferenceFreqLockBW.ToString());
        same = false;
      }

      if (ioPropA.ExternalReferenceFrequency != ioPropB.ExternalReferenceFrequency)
      {
        propertyNames.Add("ExternalReferenceFrequency");
        aVals.Add(ioPropA.ExternalReferenceFrequency.ToString());
        bVals.Add(ioPropB.ExternalReferenceFrequency.ToString());
        same = false;
      }

      if (ioPropA.FrequencyReferenceSource != ioPropB.FrequencyReferenceSource)
      {
        propertyNames.Add("FrequencyReferenceSource");
        aVals.Add(ioPropA.FrequencyReferenceSource.ToString());
        bVals.Add(ioPropB.FrequencyReferenceSource.ToString());
        same = false;
      }

      if (ioPropA.RFSignalInput != ioPropB.RFSignalInput)
      {
        propertyNames.Add("RFSignalInput");
        aVals.Add(ioPropA.RFSignalInput.ToString());
        bVals.Add(ioPropB.RFSignalInput.ToString());
        same = false;
      }

      if (ioPropA.RFInputPort != ioPropB.RFInputPort)
      {
        propertyNames.Add("RFInputPort");
        aVals.Add(ioPropA.RFInputPort.ToString());
        bVals.Add(ioPropB.RFInputPort.ToString());
        same = false;
      }

      // MixerSetup is compared with != and printed through its own ToString. The report row shows
      // whatever text that type produces for each side.
      if (ioPropA.MixerSetup != ioPropB.MixerSetup)
      {
        propertyNames.Add("MixerSetup");
        aVals.Add(ioPropA.MixerSetup.ToString());
        bVals.Add(ioPropB.MixerSetup.ToString());
        same = false;
      }

      if (ioPropA.MixerSetupIFType != ioPropB.MixerSetupIFType)
      {
        propertyNames.Add("MixerSetupIFType");
        aVals.Add(ioPropA.MixerSetupIFType.ToString());
        bVals.Add(ioPropB.MixerSetupIFType.ToString());
        same = false;
      }

      // The comparison order here differs slightly from CopySystemParameterValues:
      // UseRFPreselector and IobCustomOutput come before SystemResourcesLock. Report rows follow
      // this order, not the copy order.
      if (ioPropA.UseRFPreselector != ioPropB.UseRFPreselector)
      {
        propertyNames.Add("UseRFPreselector");
        aVals.Add(ioPropA.UseRFPreselector.ToString());
        bVals.Add(ioPropB.UseRFPreselector.ToString());
        same = false;
      }

      if (ioPropA.IobCustomOutput != ioPropB.IobCustomOutput)
      {
        propertyNames.Add("IobCustomOutput");
        aVals.Add(ioPropA.IobCustomOutput.ToString());
        bVals.Add(ioPropB.IobCustomOutput.ToString());
        same = false;
      }

      if (ioPropA.SystemResourcesLock != ioPropB.SystemResourcesLock)
      {
        // The row label "SysRes" stands for the SystemResourcesLock property.
        propertyNames.Add("SysRes");
        aVals.Add(ioPropA.SystemResourcesLock.ToString());
        bVals.Add(ioPropB.SystemResourcesLock.ToString());
        same = false;
      }

      // Trigger outputs and their polarities are reported as separate rows. A change to both
      // output and polarity therefore produces two lines.
      if (ioPropA.Trigger1Out != ioPropB.Trigger1Out)
      {
        propertyNames.Add("Trigger1Out");
        aVals.Add(ioPropA.Trigger1Out.ToString());
        bVals.Add(ioPropB.Trigger1Out.ToString());
        same = false;
      }

      if (ioPropA.Trigger1OutPolarity != ioPropB.Trigger1OutPolarity)
      {
        propertyNames.Add("Trigger1OutPolarity");
        aVals.Add(ioPropA.Trigger1OutPolarity.ToString());
        bVals.Add(ioPropB.Trigger1OutPolarity.ToString());
        same = false;
      }

      if (ioPropA.Trigger2Out != ioPropB.Trigger2Out)
      {
        propertyNames.Add("Trigger2Out");
        aVals.Add(ioPropA.Trigger2Out.ToString());
        bVals.Add(ioPropB.Trigger2Out.ToString());
        same = false;
      }

      if (ioPropA.Trigger2OutPolarity != ioPropB.Trigger2OutPolarity)
      {
        propertyNames.Add("Trigger2OutPolarity");
        aVals.Add(ioPropA.Trigger2OutPolarity.ToString());
        bVals.Add(ioPropB.Trigger2OutPolarity.ToString());
        same = false;
      }

      if (ioPropA.Trigger3Out != ioPropB.Trigger3Out)
      {
        propertyNames.Add("Trigger3Out");
        aVals.Add(ioPropA.Trigger3Out.ToString());
        bVals.Add(ioPropB.Trigger3Out.ToString());
        same = false;
      }

      if (ioPropA.Trigger3OutPolarity != ioPropB.Trigger3OutPolarity)
      {
        propertyNames.Add("Trigger3OutPolarity");
        aVals.Add(ioPropA.Trigger3OutPolarity.ToString());
        bVals.Add(ioPropB.Trigger3OutPolarity.ToString());
        same = false;
      }

      if (ioPropA.Trigger4Out != ioPropB.Trigger4Out)
      {
        propertyNames.Add("Trigger4Out");
        aVals.Add(ioPropA.Trigger4Out.ToString());
        bVals.Add(ioPropB.Trigger4Out.ToString());
        same = false;
      }

      if (ioPropA.Trigger4OutPolarity != ioPropB.Trigger4OutPolarity)
      {
        propertyNames.Add("Trigger4OutPolarity");
        aVals.Add(ioPropA.Trigger4OutPolarity.ToString());
        bVals.Add(ioPropB.Trigger4OutPolarity.ToString());
        same = false;
      }

      // Each PXI group can contribute up to three rows, one each for output, polarity and line.
      if (ioPropA.PxiAnaTriggerOut != ioPropB.PxiAnaTriggerOut)
      {
        propertyNames.Add("PxiAnaTriggerOut");
        aVals.Add(ioPropA.PxiAnaTriggerOut.ToString());
        bVals.Add(ioPropB.PxiAnaTriggerOut.ToString());
        same = false;
      }

      if (ioPropA.PxiAnaTriggerOutPolarity != ioPropB.PxiAnaTriggerOutPolarity)
      {
        propertyNames.Add("PxiAnaTriggerOutPolarity");
        aVals.Add(ioPropA.PxiAnaTriggerOutPolarity.ToString());
        bVals.Add(ioPropB.PxiAnaTriggerOutPolarity.ToString());
        same = false;
      }

      if (ioPropA.PxiAnaTriggerOutLine != ioPropB.PxiAnaTriggerOutLine)
      {
        propertyNames.Add("PxiAnaTriggerOutLine");
        aVals.Add(ioPropA.PxiAnaTriggerOutLine.ToString());
        bVals.Add(ioPropB.PxiAnaTriggerOutLine.ToString());
        same = false;
      }

      if (ioPropA.PxiSrcTriggerOut != ioPropB.PxiSrcTriggerOut)
      {
        propertyNames.Add("PxiSrcTriggerOut");
        aVals.Add(ioPropA.PxiSrcTriggerOut.ToString());
        bVals.Add(ioPropB.PxiSrcTriggerOut.ToString());
        same = false;
      }

      if (ioPropA.PxiSrcTriggerOutPolarity != ioPropB.PxiSrcTriggerOutPolarity)
      {
        propertyNames.Add("PxiSrcTriggerOutPolarity");
        aVals.Add(ioPropA.PxiSrcTriggerOutPolarity.ToString());
        bVals.Add(ioPropB.PxiSrcTriggerOutPolarity.ToString());
        same = false;
      }

      if (ioPropA.PxiSrcTriggerOutLine != ioPropB.PxiSrcTriggerOutLine)
      {
        propertyNames.Add("PxiSrcTriggerOutLine");
        aVals.Add(ioPropA.PxiSrcTriggerOutLine.ToString());
        bVals.Add(ioPropB.PxiSrcTriggerOutLine.ToString());
        same = false;
      }

      // The main-path correction fields are reported in the same order in which
      // CopySystemParameterValues copies them.
      if (ioPropA.AmpcorApplyCorrections != ioPropB.AmpcorApplyCorrections)
      {
        propertyNames.Add("AmpcorApplyCorrections");
        aVals.Add(ioPropA.AmpcorApplyCorrections.ToString());
        bVals.Add(ioPropB.AmpcorApplyCorrections.ToString());
        same = false;
      }

      if (ioPropA.AmpcorState != ioPropB.AmpcorState)
      {
        propertyNames.Add("AmpcorState");
        aVals.Add(ioPropA.AmpcorState.ToString());
        bVals.Add(ioPropB.AmpcorState.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRfPort != ioPropB.AmpcorRfPort)
      {
        propertyNames.Add("AmpcorRfPort");
        aVals.Add(ioPropA.AmpcorRfPort.ToString());
        bVals.Add(ioPropB.AmpcorRfPort.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIO1Device != ioPropB.AmpcorRFIO1Device)
      {
        propertyNames.Add("AmpcorRFIO1Device");
        aVals.Add(ioPropA.AmpcorRFIO1Device.ToString());
        bVals.Add(ioPropB.AmpcorRFIO1Device.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIO2Device != ioPropB.AmpcorRFIO2Device)
      {
        propertyNames.Add("AmpcorRFIO2Device");
        aVals.Add(ioPropA.AmpcorRFIO2Device.ToString());
        bVals.Add(ioPropB.AmpcorRFIO2Device.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIO3Device != ioPropB.AmpcorRFIO3Device)
      {
        propertyNames.Add("AmpcorRFIO3Device");
        aVals.Add(ioPropA.AmpcorRFIO3Device.ToString());
        bVals.Add(ioPropB.AmpcorRFIO3Device.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIO4Device != ioPropB.AmpcorRFIO4Device)
      {
        propertyNames.Add("AmpcorRFIO4Device");
        aVals.Add(ioPropA.AmpcorRFIO4Device.ToString());
        bVals.Add(ioPropB.AmpcorRFIO4Device.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIOHDDevice != ioPropB.AmpcorRFIOHDDevice)
      {
        propertyNames.Add("AmpcorRFIOHDDevice");
        aVals.Add(ioPropA.AmpcorRFIOHDDevice.ToString());
        bVals.Add(ioPropB.AmpcorRFIOHDDevice.ToString());
        same = false;
      }

      if (ioPropA.AmpcorRFIOFDDevice != ioPropB.AmpcorRFIOFDDevice)
      {
        propertyNames.Add("AmpcorRFIOFDDevice");
        aVals.Add(ioPropA.AmpcorRFIOFDDevice.ToString());
        bVals.Add(ioPropB.AmpcorRFIOFDDevice.ToString());
        same = false;
      }

      if (ioPropA.AmpcorFrequencyInterpolation != ioPropB.AmpcorFrequencyInterpolation)
      {
        propertyNames.Add("AmpcorFrequencyInterpolation");
        aVals.Add(ioPropA.AmpcorFrequencyInterpolation.ToString());
        bVals.Add(ioPropB.AmpcorFrequencyInterpolation.ToString());
        same = false;
      }

      if (ioPropA.AmpcorX != ioPropB.AmpcorX)
      {
        propertyNames.Add("AmpcorX");
        aVals.Add(ioPropA.AmpcorX.ToString());
        bVals.Add(ioPropB.AmpcorX.ToString());
        same = false;
      }

      if (ioPropA.AmpcorY != ioPropB.AmpcorY)
      {
        propertyNames.Add("AmpcorY");
        aVals.Add(ioPropA.AmpcorY.ToString());
        bVals.Add(ioPropB.AmpcorY.ToString());
        same = false;
      }

      // The adapter correction rows follow the main-path rows. A device row appears only for the
      // connectors whose values actually differ.
      if (ioPropA.MPAdapterAmpcorApplyCorrections != ioPropB.MPAdapterAmpcorApplyCorrections)
      {
        propertyNames.Add("MPAdapterAmpcorApplyCorrections");
        aVals.Add(ioPropA.MPAdapterAmpcorApplyCorrections.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorApplyCorrections.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorState != ioPropB.MPAdapterAmpcorState)
      {
        propertyNames.Add("MPAdapterAmpcorState");
        aVals.Add(ioPropA.MPAdapterAmpcorState.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorState.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRfPort != ioPropB.MPAdapterAmpcorRfPort)
      {
        propertyNames.Add("MPAdapterAmpcorRfPort");
        aVals.Add(ioPropA.MPAdapterAmpcorRfPort.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRfPort.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO0Device != ioPropB.MPAdapterAmpcorRFIO0Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO0Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO0Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO0Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO1Device != ioPropB.MPAdapterAmpcorRFIO1Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO1Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO1Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO1Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO2Device != ioPropB.MPAdapterAmpcorRFIO2Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO2Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO2Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO2Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO3Device != ioPropB.MPAdapterAmpcorRFIO3Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO3Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO3Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO3Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO4Device != ioPropB.MPAdapterAmpcorRFIO4Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO4Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO4Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO4Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO5Device != ioPropB.MPAdapterAmpcorRFIO5Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO5Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO5Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO5Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO6Device != ioPropB.MPAdapterAmpcorRFIO6Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO6Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO6Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO6Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorRFIO7Device != ioPropB.MPAdapterAmpcorRFIO7Device)
      {
        propertyNames.Add("MPAdapterAmpcorRFIO7Device");
        aVals.Add(ioPropA.MPAdapterAmpcorRFIO7Device.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorRFIO7Device.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorFrequencyInterpolation != ioPropB.MPAdapterAmpcorFrequencyInterpolation)
      {
        propertyNames.Add("MPAdapterAmpcorFrequencyInterpolation");
        aVals.Add(ioPropA.MPAdapterAmpcorFrequencyInterpolation.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorFrequencyInterpolation.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorX != ioPropB.MPAdapterAmpcorX)
      {
        propertyNames.Add("MPAdapterAmpcorX");
        aVals.Add(ioPropA.MPAdapterAmpcorX.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorX.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterAmpcorY != ioPropB.MPAdapterAmpcorY)
      {
        propertyNames.Add("MPAdapterAmpcorY");
        aVals.Add(ioPropA.MPAdapterAmpcorY.ToString());
        bVals.Add(ioPropB.MPAdapterAmpcorY.ToString());
        same = false;
      }

      // Adapter enable, input port and preamp are compared last, before ServiceLoMode.
      if (ioPropA.UseMPAdapter != ioPropB.UseMPAdapter)
      {
        propertyNames.Add("UseMPAdapter");
        aVals.Add(ioPropA.UseMPAdapter.ToString());
        bVals.Add(ioPropB.UseMPAdapter.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterInputPort != ioPropB.MPAdapterInputPort)
      {
        propertyNames.Add("MPAdapterInputPort");
        aVals.Add(ioPropA.MPAdapterInputPort.ToString());
        bVals.Add(ioPropB.MPAdapterInputPort.ToString());
        same = false;
      }

      if (ioPropA.MPAdapterPreamp != ioPropB.MPAdapterPreamp)
      {
        propertyNames.Add("MPAdapterPreamp");
        aVals.Add(ioPropA.MPAdapterPreamp.ToString());
        bVals.Add(ioPropB.MPAdapterPreamp.ToString());
        same = false;
      }

      // The last comparison. After it, the three lists hold every difference in report order.
      if (ioPropA.ServiceLoMode != ioPropB.ServiceLoMode)
      {
        propertyNames.Add("ServiceLoMode");
        aVals.Add(ioPropA.ServiceLoMode.ToString());
        bVals.Add(ioPropB.ServiceLoMode.ToString());
        same = false;
      }

      // Formatting stage: each row right-aligns its label, and the A values are padded so that the
      // B entries start in one column.
      StringBuilder diffs = new StringBuilder();
      //
      // Assemble a difference list
      // Get longest property name and longest number value string.
      //
      int maxProperty = 0;
      // Finds the width of the longest reported label. It is zero when nothing differs; in that
      // case the loops below do nothing and differences becomes an empty string.
      foreach (string property in propertyNames)
      {
        if (property.Length > maxProperty)
        {
          maxProperty = property.Length;
        }
      }

      int maxValue = 0;
      // Only the A values are measured, because only the A value gets padded. The B value ends
      // each row and needs no padding.
      foreach (string value in aVals)
      {
        if (value.Length > maxValue)
        {
          maxValue = value.Length;
        }
      }

      // A "\n" is written before every row except the first. The string therefore has no trailing
      // newline, and a single difference yields a single line.
      for (int i = 0; i < propertyNames.Count; i++)
      {
        if (i > 0)
        {
          diffs.Append("\n");
        }

        // Right-aligns the label with at least two leading spaces. Example: with labels "AuxIFOut"
        // (8 chars) and "DCCoupled" (9), maxProperty is 9, so "AuxIFOut" gets 9+2-8 = 3 spaces and
        // "DCCoupled" gets 2, and both colons land in the same column.
        int spaces = maxProperty + 2 - propertyNames[i].Length;
        for (int j = 0; j < spaces; j++)
        {
          diffs.Append(" ");
        }

        diffs.Append(propertyNames[i]);
        diffs.Append(": ");

        // The A name comes before each A value. Because the same name prefixes every row, padding
        // only the value is enough to align the column that follows.
        diffs.AppendFormat("{0}={1}", ioPropAName, aVals[i]);
        //
        // Pad the first value to the longest first value, then
        // append the second name/value.
        //
        spaces = maxValue - aVals[i].Length;
        // Example: A values "True" (4 chars) and "False" (5) give maxValue 5. The "True" row gets
        // one pad space, so both rows continue with the B entry at the same column. For the
        // longest value the loop does nothing.
        for (int j = 0; j < spaces; j++)
        {
          diffs.Append(" ");
        }

        // The leading space separates the B entry from the A value even on the row with the
        // longest A value, where no padding was added.
        diffs.AppendFormat(" {0}={1}", ioPropBName, bVals[i]);

      }

      // The result is empty when all fields matched; otherwise it has one aligned line per
      // differing field, in comparison order.
      differences = diffs.ToString();
      // The flag and the string agree: the result is true exactly when differences is empty. The
      // null-B early return also gives true with an empty string.
      return same;
    }

  }
}
