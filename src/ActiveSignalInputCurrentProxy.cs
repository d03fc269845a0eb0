/*
 * Keeps one shared IActiveSignalInput in a static field that callers get or replace through
 * SystemCurrentPropertyValues.
 */
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.MAC
{
	public class ActiveSignalInputCurrentProxy
	{
		protected static IActiveSignalInput m_MasterProperties;

		static ActiveSignalInputCurrentProxy()
		{
			// Registering Reset lets StaticResetHandler put the shared value back to null.
			Agilent.SA.InstInterfaces.StaticResetHandler.Register(typeof(ActiveSignalInputCurrentProxy), Reset);
		}

		private static void Reset()
		{
			m_MasterProperties = null;
		}

		static public IActiveSignalInput SystemCurrentPropertyValues
		{
			get { return m_MasterProperties; }
			set { m_MasterProperties = value; }
		}

	}
}
