namespace Agilent.SA.MAC
{
    ///<PreliminaryCheck val="CC" />
    /// <summary>
    /// Interface defining the public methods and properties
    /// for NamedComponent class for md1
    /// </summary>
    ///<DefineConfig val="MacImplementation/Measurement" />
    public interface INamedComponent
    {
        /// <summary>
        /// ID of the associated measurement
        /// </summary>
        ///<SetEvent id="IdChanged" />
        int ID { get; set; }
		
        /// <summary>
        /// Name of the associated measurement
        /// </summary>
        ///<SetEvent id="NameChanged" />
        string Name { get; set; }
    }
}
