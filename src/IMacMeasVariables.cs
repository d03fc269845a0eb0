using System.Collections;
using System.Collections.Generic;

namespace Agilent.SA.MAC
{
    /// <summary>
    /// Interface defining the public methods and properties
    /// for MacMeasVariables class for md1
    ///<PreliminaryCheck val="CC" />
    /// </summary>
    public interface IMacMeasVariables: IVariables, INamedComponent
    {
        /// <summary>
        /// True once the variables have been constructed
        /// </summary>
        bool ConstructVariablesDone { get; }

        /// <summary>
        /// True once the relations have been constructed
        /// </summary>
        bool ConstructRelationsDone { get; }

        /// <summary>
        /// Constructs an IDictionary within this hierarchy of IDictionaries.  No-Op if already constructed.
        /// </summary>
        ///<PostCondition val="this.constructVariablesDone" />
        ///<PassImpl />
        ///<DefineImpl/>
        ///<TemplateReplacement find="meas.Parent.GetType().FullName" replace="typeof(RelationAndValues).FullName" />
        ///<PostSubstitution ObjRef="First().ToString()" />
        ///<PreSubstitution ObjRef="First().ToString()" HardValue="Empty" />
        ///<PostSubstitution ObjRef="m_keys" />
        ///<PreSubstitution ObjRef="m_keys" HardValue="new Hashtable()" />
        ///<PostSubstitution ObjRef="_allRelationValuesEntered" />
        ///<PreSubstitution ObjRef="_allRelationValuesEntered" HardValue="false" />
        void ConstructVariables();

        /// <summary>
        /// Constructs an IDictionary within this hierarchy of IDictionaries.  No-Op if already constructed.
        /// </summary>
        ///<PostCondition val="this.constructRelationsDone" />
        ///<PassImpl />
        void ConstructRelations();
    }
}
