using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for MeasVariablesCollection class for md1
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    public interface IMeasVariablesCollection :
        IDictionary<string, IMacMeasVariables>
    {
        /// <summary>
        /// Takes a nicer this[,] syntax in contrast to this["list"]["key"].  If the variablesList is not there, 
        /// the item will not be set.  Will return an Exception if Key is not valid in either dictionary level.
        /// </summary>
        IValObject this[string variablesKey, object itemKey] { get; set; }

        /// <summary>
        /// Get as a generic type and check instanceof
        /// </summary>
        T SafeGetVariables<T>(string key) where T : class, IMacMeasVariables;

        /// <summary>
        /// Safe way to get values within the varibles.
        /// </summary>
        /// <typeparam name="T">The desired type of the item value in the Dictionary</typeparam>
        /// <param name="variablesKey">The variables key</param>
        /// <param name="itemKey">The item property key</param>
        /// <returns>Property item value</returns>
        T SafeGetItemValue<T>(string variablesKey, object itemKey);

        /// <summary>
        /// Sets all the into measurement variables
        /// </summary>
        void SetAllValues(object itemKey, object value);
    }
}
