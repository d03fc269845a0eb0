using Agilent.SA.Types;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for SAInputOutputSpecUv/ISAInputOutputSettings class for MAC
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    public interface ISAInputOutputSettings : ISAInputOutputProperties
    {
        /// <summary>
        /// baseband extensions use this in the mixer selection.
        /// apply settings to the instrument.
        /// </summary>
        void ApplySettings(ISAInputOutputProperties applyTo);

        /// <summary>
        /// RF Module uses this in mixer selection
        /// Apply settings to the instrument through our list
        /// </summary>
        void ApplySettingsToReplicateList();
		
        /// <summary>
        /// Add to list of visaIO instances to replicate changes back to.
        /// </summary>
        /// <param name="replicateTo">visaIO instance to add to list</param>
        void AddToReplicateList(ISAInputOutputProperties replicateTo);
		
        /// <summary>
        /// Remove object from the replicate to list
        /// </summary>
        /// <param name="replicateTo">visaIO object to remove</param>
        void RemoveFromReplicateList(ISAInputOutputProperties replicateTo);
		
        /// <summary>
        /// Remove all objects from the list
        /// </summary>
        void RemoveAllFromReplicateList();
        
        /// <summary>
        /// Fills in the SystemSpec with the params that can be gotten from
        /// instrument.
        /// </summary>
        /// <remarks>this will be a copy from instrument call</remarks>
        bool CopySystemParameterValues();
		
        /// <summary>
        /// Resolve the mixer settings into something real.
        ///
        /// The RF Module specific assembles the LO chain to get from LO F to tuned 
        /// RF frequency.  The Baseband specific converts the SvaParameters from baseband
        /// based timing to the mixer movement format using the IF as the RF freq.
        /// </summary>
        /// <param name="measLocks">locks of the visaIO, to assure the settings are meaningful</param>
        /// <returns>the calling instances "SystemResourcesLock" spec value</returns>
        System.Guid ResolveResourceHandles(System.Guid measLocks);
		
        /// <summary>
        /// Returns whether My system is the same as the current system.
        /// </summary>
        bool SameAsCurrentSystem();
		
        /// <summary>
        /// Setup required variables for the measurements using this object.
        /// </summary>
        /// <param name="variables">prism variables</param>
        void SetupVariables(IVariables variables);
		
        /// <summary>
        /// Resolved analog output value
        /// </summary>
        AnalogOutMode ResolvedAnalogOut { get; }
        
        /// <summary>
        /// Make sure we are constructed, dirty and debugname
        /// </summary>
        bool Dirty { get; set; }

        /// <summary>
        /// For the apply settings debug trace to know which instance is changinger
        /// </summary>
        string DebugName { get; set; }

        /// <summary>
        /// For the apply settings debug trace output
        /// </summary>
        System.Diagnostics.TraceSwitch TraceSwitch { get; }

        /// <summary>
        /// Method to go to the mixer database and get new Mixer Setup 
        /// </summary>
        /// <param name="ifType">Specify mixer if path IFLow or IfHigh
        /// </param>
        /// <remarks>This API is for the determined the fundamental mixing mode before an acquistion</remarks>
        void GetNewMixerSetup(Agilent.Physics.IFTypes ifType);
        
    }
}
