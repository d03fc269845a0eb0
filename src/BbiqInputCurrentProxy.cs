/*
 * Keeps one shared IBbiqInputProperties in a static field, read and replaced through
 * SystemCurrentPropertyValues.
 */
using Agilent.SA.InstInterfaces;

namespace Agilent.SA.MAC
{
	public class BbiqInputCurrentProxy
	{
		protected static IBbiqInputProperties	m_MasterProperties;

		static BbiqInputCurrentProxy()
		{
			// Hands Reset to StaticResetHandler, which can then null the shared value.
			Agilent.SA.InstInterfaces.StaticResetHandler.Register(typeof(BbiqInputCurrentProxy), Reset);
		}

		private static void Reset()
		{
			m_MasterProperties = null;
		}

		static public IBbiqInputProperties SystemCurrentPropertyValues
		{
			get { return m_MasterProperties; }
			set { m_MasterProperties = value; }
		}
	}
}
