using System.Collections;
using System.Collections.Generic;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface
{
	/// <summary>
	/// One database (a CWM package) found in a CWM file.
	/// </summary>
	public class DatabaseProvider
	{
		private string m_szName;

		public DatabaseProvider(string szName)
		{
			m_szName = szName;
		}

		/// <summary>
		/// The package's name.
		/// </summary>
		public string Name
		{
			get
			{
				return m_szName;
			}
		}
	}

	/// <summary>
	/// The databases of a CWM file, in document order.
	/// </summary>
	public class DatabaseProviderCollection : IEnumerable
	{
		private List<DatabaseProvider> m_providers = new List<DatabaseProvider>();

		public int Count
		{
			get
			{
				return m_providers.Count;
			}
		}

		public void Add(DatabaseProvider provider)
		{
			m_providers.Add(provider);
		}

		public IEnumerator GetEnumerator()
		{
			return m_providers.GetEnumerator();
		}
	}
}
