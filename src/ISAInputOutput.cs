namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// of an object owning SA input/output settings
    /// </summary>
    public interface ISAInputOutput
    {
        /// <summary>
        /// The input/output settings
        /// </summary>
        ISAInputOutputSettings SAInputOutputs { get; }

        /// <summary>
        /// How to copy from the system on setup
        /// </summary>
        CopyFromSystemOnSetupType CopyFromSystemOnSetup { get; set; }

        /// <summary>
        /// Apply the input/output settings
        /// </summary>
        void ApplySAInputOutputSettings();
    }
}
