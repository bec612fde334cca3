// Stand-in for the host's common CWM reader: loads a CWM file (an XMI export of a warehouse's
// relational metadata) and reads its packages, tables and columns with their descriptions.
// Shape read: XMI > XMI.content > CWM:Package name=.. > (any depth) CWMRDB:Table name=..
// > CWM:Classifier.feature > CWMRDB:Column name=..; elements are matched by qualified name.

using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace BusinessObjects.Bridges.Common.Parser
{
	/// <summary>
	/// A loaded CWM file.
	/// </summary>
	public class CWMDocument
	{
		public enum eFormat { CWMDOC }
		public enum eOptionUniverse { NO_UNIVERSE }
		/// <summary>
		/// What an update does with an object's description: keep the universe's, join the
		/// universe's and the CWM's, or replace it by the CWM's.
		/// </summary>
		public enum eOptionTechnicalDescription { KEEP, CONCAT, REPLACE }

		#region XML tags
		internal const string tag_XMI				= "XMI";
		internal const string tag_Table				= "CWMRDB:Table";
		internal const string tag_Column			= "CWMRDB:Column";
		internal const string tag_TaggedValues		= "CWM:ModelElement.taggedValue";
		internal const string tag_TaggedValue		= "CWM:TaggedValue";
		internal const string att_name				= "name";
		internal const string att_tag				= "tag";
		internal const string att_value				= "value";
		internal const string val_description		= "description";
		#endregion

		private XmlNode m_RootNode;

		/// <summary>
		/// True when the file is not well-formed XML or its document element is not XMI.
		/// </summary>
		public bool invalid;

		/// <summary>
		/// Loads <paramref name="path"/>. The other arguments say how the document is to be
		/// used; reading it does not depend on them.
		/// </summary>
		public CWMDocument(string path, eFormat format, string action, eOptionUniverse option, string log)
		{
			if(path == null || !File.Exists(path))
				return;

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			m_RootNode = doc;
			try
			{
				doc.Load(path);
			}
			catch(XmlException)
			{
				invalid = true;
				return;
			}
			if(doc.DocumentElement == null || doc.DocumentElement.Name != tag_XMI)
				invalid = true;
		}

		/// <summary>
		/// The loaded XmlDocument; null when the file does not exist.
		/// </summary>
		public XmlNode RootNode
		{
			get { return m_RootNode; }
		}

		#region Helpers
		/// <summary>
		/// The elements named <paramref name="name"/> below <paramref name="node"/>, in document
		/// order; the search does not go inside an element found.
		/// </summary>
		internal static List<XmlElement> Descendants(XmlNode node, string name)
		{
			List<XmlElement> found = new List<XmlElement>();
			AddDescendants(node, name, found);
			return found;
		}

		private static void AddDescendants(XmlNode node, string name, List<XmlElement> found)
		{
			foreach(XmlNode child in node.ChildNodes)
			{
				XmlElement element = child as XmlElement;
				if(element == null)
					continue;
				if(element.Name == name)
					found.Add(element);
				else
					AddDescendants(element, name, found);
			}
		}

		/// <summary>
		/// The value of the CWM:TaggedValue with tag="description" under the element's own
		/// CWM:ModelElement.taggedValue; "" when there is none.
		/// </summary>
		internal static string Description(XmlNode node)
		{
			foreach(XmlNode child in node.ChildNodes)
			{
				if(child.NodeType != XmlNodeType.Element || child.Name != tag_TaggedValues)
					continue;
				foreach(XmlNode tagged in child.ChildNodes)
				{
					XmlElement taggedValue = tagged as XmlElement;
					if(taggedValue != null && taggedValue.Name == tag_TaggedValue
						&& taggedValue.GetAttribute(att_tag) == val_description)
						return taggedValue.GetAttribute(att_value);
				}
			}
			return "";
		}

		internal static string NameOf(XmlNode node)
		{
			XmlElement element = node as XmlElement;
			return element == null ? "" : element.GetAttribute(att_name);
		}
		#endregion
	}

	/// <summary>
	/// A database: a CWM:Package and the tables below it.
	/// </summary>
	public class Database
	{
		/// <summary>
		/// The package's name.
		/// </summary>
		public string baseName;

		private List<Table> m_Tables = new List<Table>();

		public Database(XmlNode package, Database parent, CWMDocument document, string log)
		{
			baseName = CWMDocument.NameOf(package);
			if(package == null)
				return;
			foreach(XmlElement table in CWMDocument.Descendants(package, CWMDocument.tag_Table))
				m_Tables.Add(new Table(table));
		}

		/// <summary>
		/// Every CWMRDB:Table below the package, in document order.
		/// </summary>
		public List<Table> Tables
		{
			get { return m_Tables; }
		}
	}

	/// <summary>
	/// A CWMRDB:Table.
	/// </summary>
	public class Table
	{
		private string m_szName;
		private string m_szDescription;
		private List<Column> m_Columns = new List<Column>();

		internal Table(XmlElement table)
		{
			m_szName		= table.GetAttribute(CWMDocument.att_name);
			m_szDescription	= CWMDocument.Description(table);
			foreach(XmlElement column in CWMDocument.Descendants(table, CWMDocument.tag_Column))
				m_Columns.Add(new Column(column));
		}

		public string Name
		{
			get { return m_szName; }
		}

		public string Description
		{
			get { return m_szDescription; }
		}

		/// <summary>
		/// Every CWMRDB:Column below the table, in document order.
		/// </summary>
		public List<Column> Columns
		{
			get { return m_Columns; }
		}
	}

	/// <summary>
	/// A CWMRDB:Column.
	/// </summary>
	public class Column
	{
		private string m_szName;
		private string m_szDescription;

		internal Column(XmlElement column)
		{
			m_szName		= column.GetAttribute(CWMDocument.att_name);
			m_szDescription	= CWMDocument.Description(column);
		}

		public string Name
		{
			get { return m_szName; }
		}

		public string Description
		{
			get { return m_szDescription; }
		}
	}
}
