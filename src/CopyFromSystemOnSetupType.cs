using System;
using System.Linq;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Enum - how to do a cop/update from system on setup
    /// </summary>
    public enum CopyFromSystemOnSetupType
    {
        /// <summary>
        /// do not copy from system, set your values to system
        /// </summary>
        BySelf,
        /// <summary>
        /// copy from the system for parent, if child is not that
        /// </summary>
        ByChild,
        /// <summary>
        /// copy from the system for child, if parent is not that
        /// </summary>
        ByParent
    }

}
