using System.Collections;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for MeasVariables class for md1
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    public interface IVariables : IDictionary, IDataSubject
    {
        /// <summary>
        /// Get or set the value object stored under the key
        /// </summary>
        /// <param name="key">key of the value object</param>
        IValObject this[string key] { get; set; }

        ///<SetEvent id="AddValue" />
        /// <summary>
        /// Add an item to the typed variables, but only if it doesn't exist
        /// </summary>
        void Add(string key, object val);

        /// <summary>
        /// Get and set the underlying table - used externally
        /// </summary>
        Hashtable Table { get; set; }

        /// <summary>
        /// Get as a generic type and check instanceof
        /// </summary>
        T SafeGetValue<T>(object key);
    }
}
