using System.Collections.Generic;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface
{
	/// <summary>
	/// A node of the trees the choose-elements pages show: a table or class with its columns or
	/// objects as child nodes. Checked carries what the user chose.
	/// </summary>
	public class TreeDataObject
	{
		#region Private properties ******************************************
		private string m_szName;
		private string m_szDescription;
		private bool m_bChecked;
		private List<TreeDataObject> m_childNodes = new List<TreeDataObject>();
		#endregion ******************************************

		public TreeDataObject(string szName, string szDescription)
		{
			m_szName		= szName;
			m_szDescription	= szDescription;
		}

		#region Properties ******************************************
		public string Name
		{
			get
			{
				return m_szName;
			}
		}

		public string Description
		{
			get
			{
				return m_szDescription;
			}
		}

		public bool Checked
		{
			get
			{
				return m_bChecked;
			}
			set
			{
				m_bChecked = value;
			}
		}

		public List<TreeDataObject> ChildNodes
		{
			get
			{
				return m_childNodes;
			}
		}
		#endregion ******************************************
	}
}
