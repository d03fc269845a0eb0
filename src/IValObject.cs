using System;

namespace Agilent.SA.MAC
{
    ///<PreliminaryCheck val="CC" />

    public delegate object GetValueHandler();

    /// <summary>
    /// Handler type for the IValObject Setter event. It takes the proposed new value and returns an
    /// object, and is called before Value changes. If several handlers are attached, a plain
    /// invocation of the event returns only the last handler's result. The results of earlier
    /// handlers are dropped.
    /// </summary>
    public delegate object SetValueHandler(object newVal);

    /// <summary>
    /// Interface defining the public methods and properties
    /// for ValObject class for md1
    /// </summary>
    public interface IValObject : IDataSubject
    {
        /// <summary>
        /// Occurs when Value is getting accessed.  Calls the Handler's 
        /// <see cref="GetValueHandler"/> first to obtain a current value.
        /// </summary>
        event GetValueHandler Getter;

        /// <summary>
        /// Occurs when Value is getting set and changed.  Calls the Handler's 
        /// <see cref="SetValueHandler"/> first to verify proper value.
        /// </summary>
        event SetValueHandler Setter;


        ///<SetEvent id="Changed"/>
        /// <summary>
        /// Changed event that indicates to observers that a change to this object is occuring.
        /// </summary>
        /// <param name="val">public so it can become a delegate, dont send anything - used as a delegate to send as generic notification</param>
        /// <param name="args">public so it can become a delegate, dont send anything - used as a delegate to send as generic notification</param>
        void ChangeCallback(object val, EventArgs args);
        
        /// <summary>
        /// Key under which this value is held.
        /// </summary>
        object Key { get; }

        ///<LockPropertyGroup />
        ///<SetEvent id="Changed"/>
        ///<PreSubstitution ObjRef="Value" HardValue="value" />
        ///<PostSubstitution ObjRef="Value" />
        ///<InvalidProperty id="Value:Set" condition="Value != m_value || !m_valueSet" />
        ///<RemarkBeforeProperty>
        /// <summary>
        /// The class holding this value can access this as if it were a property.
        /// Unlike a property the class holding the get has access to the set operation.
        /// </summary>
        ///</RemarkBeforeProperty>
        object Value { get; set; }
    }
}
