// Plain stand-in for the designer program (the separate program that edits and saves universes)
// and its programming interface. It keeps its connections in memory and its universes in files
// of its own plain XML format, which is NOT the designer's universe format:
//   <Universe name="" connection=""><Table name=""/>...<Class name=""><Object name="" select="" description=""/></Class></Universe>

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

namespace BusinessObjects.Bridges.Common.DesignerSdkWrapper
{
	/// <summary>
	/// The designer's folders.
	/// </summary>
	public enum DsDirectoryID
	{
		/// <summary>
		/// Where universes are saved.
		/// </summary>
		UNV
	}

	public enum DsConnectionType
	{
		Personal,
		Shared,
		Secured
	}

	/// <summary>
	/// A named connection of the designer.
	/// </summary>
	public class Connection
	{
		private string m_szName;
		private DsConnectionType m_Type;

		public Connection(string name, DsConnectionType type)
		{
			if(name == null)
				throw new ArgumentNullException("name");
			m_szName	= name;
			m_Type		= type;
		}

		public string Name
		{
			get { return m_szName; }
		}

		public DsConnectionType Type
		{
			get { return m_Type; }
		}
	}

	/// <summary>
	/// The designer's connections, in the order they were added.
	/// </summary>
	public class Connections : IEnumerable
	{
		private List<Connection> m_List = new List<Connection>();

		/// <summary>
		/// The connection of that name, or null when there is none (or the name is null).
		/// </summary>
		public Connection this[string name]
		{
			get
			{
				if(name == null)
					return null;
				foreach(Connection connection in m_List)
				{
					if(connection.Name == name)
						return connection;
				}
				return null;
			}
		}

		/// <summary>
		/// Adds a connection; a name already held is refused.
		/// </summary>
		public Connection Add(string name, DsConnectionType type)
		{
			if(name == null)
				throw new ArgumentNullException("name");
			if(this[name] != null)
				throw new ArgumentException("A connection named '" + name + "' already exists.", "name");
			Connection connection = new Connection(name, type);
			m_List.Add(connection);
			return connection;
		}

		public IEnumerator GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}

	/// <summary>
	/// An object of a universe class.
	/// </summary>
	public class UniverseObject
	{
		private string m_szName = "";
		private string m_szSelect = "";
		private string m_szDescription = "";

		public string Name
		{
			get { return m_szName; }
			set { m_szName = value; }
		}

		/// <summary>
		/// The object's select expression, e.g. TABLE.COLUMN.
		/// </summary>
		public string Select
		{
			get { return m_szSelect; }
			set { m_szSelect = value; }
		}

		public string Description
		{
			get { return m_szDescription; }
			set { m_szDescription = value; }
		}
	}

	/// <summary>
	/// A class of a universe, holding objects.
	/// </summary>
	public class UniverseClass
	{
		private string m_szName = "";
		private List<UniverseObject> m_Objects = new List<UniverseObject>();

		public string Name
		{
			get { return m_szName; }
			set { m_szName = value; }
		}

		public List<UniverseObject> Objects
		{
			get { return m_Objects; }
		}
	}

	/// <summary>
	/// A universe: a name, the connection it uses, its tables and its classes.
	/// </summary>
	public class Universe
	{
		#region XML tags
		internal const string tag_Universe		= "Universe";
		internal const string tag_Table			= "Table";
		internal const string tag_Class			= "Class";
		internal const string tag_Object		= "Object";
		internal const string att_name			= "name";
		internal const string att_connection	= "connection";
		internal const string att_select		= "select";
		internal const string att_description	= "description";
		#endregion

		private string m_szName = "";
		private string m_szConnection = "";
		private List<string> m_Tables = new List<string>();
		private List<UniverseClass> m_Classes = new List<UniverseClass>();

		public string Name
		{
			get { return m_szName; }
			set { m_szName = value; }
		}

		/// <summary>
		/// The name of the designer connection the universe uses.
		/// </summary>
		public string Connection
		{
			get { return m_szConnection; }
			set { m_szConnection = value; }
		}

		public List<string> Tables
		{
			get { return m_Tables; }
		}

		public List<UniverseClass> Classes
		{
			get { return m_Classes; }
		}

		/// <summary>
		/// Writes the universe to <paramref name="file"/> in the stand-in's XML format, replacing
		/// the file if it exists.
		/// </summary>
		public void SaveAs(string file)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent		= true;
			settings.IndentChars	= "\t";
			settings.Encoding	= new UTF8Encoding(false);

			using(XmlWriter writer = XmlWriter.Create(file, settings))
			{
				writer.WriteStartDocument();
				writer.WriteStartElement(tag_Universe);
				writer.WriteAttributeString(att_name, m_szName ?? "");
				writer.WriteAttributeString(att_connection, m_szConnection ?? "");
				foreach(string table in m_Tables)
				{
					writer.WriteStartElement(tag_Table);
					writer.WriteAttributeString(att_name, table ?? "");
					writer.WriteEndElement();
				}
				foreach(UniverseClass universeClass in m_Classes)
				{
					writer.WriteStartElement(tag_Class);
					writer.WriteAttributeString(att_name, universeClass.Name ?? "");
					foreach(UniverseObject universeObject in universeClass.Objects)
					{
						writer.WriteStartElement(tag_Object);
						writer.WriteAttributeString(att_name, universeObject.Name ?? "");
						writer.WriteAttributeString(att_select, universeObject.Select ?? "");
						writer.WriteAttributeString(att_description, universeObject.Description ?? "");
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// Reads a universe written by <see cref="SaveAs"/>.
		/// </summary>
		internal static Universe Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(file);

			XmlElement root = doc.DocumentElement;
			if(root == null || root.Name != tag_Universe)
				throw new InvalidDataException("'" + file + "' is not a universe file.");

			Universe universe = new Universe();
			universe.Name		= root.GetAttribute(att_name);
			universe.Connection	= root.GetAttribute(att_connection);
			foreach(XmlNode node in root.ChildNodes)
			{
				XmlElement element = node as XmlElement;
				if(element == null)
					continue;
				if(element.Name == tag_Table)
				{
					universe.Tables.Add(element.GetAttribute(att_name));
				}
				else if(element.Name == tag_Class)
				{
					UniverseClass universeClass = new UniverseClass();
					universeClass.Name = element.GetAttribute(att_name);
					foreach(XmlNode child in element.ChildNodes)
					{
						XmlElement objectElement = child as XmlElement;
						if(objectElement == null || objectElement.Name != tag_Object)
							continue;
						UniverseObject universeObject = new UniverseObject();
						universeObject.Name			= objectElement.GetAttribute(att_name);
						universeObject.Select		= objectElement.GetAttribute(att_select);
						universeObject.Description	= objectElement.GetAttribute(att_description);
						universeClass.Objects.Add(universeObject);
					}
					universe.Classes.Add(universeClass);
				}
			}
			return universe;
		}
	}

	/// <summary>
	/// Makes new universes and opens saved ones.
	/// </summary>
	public class Universes
	{
		/// <summary>
		/// A new, empty universe.
		/// </summary>
		public Universe Add()
		{
			return new Universe();
		}

		/// <summary>
		/// Reads the universe saved in <paramref name="file"/>.
		/// </summary>
		/// <exception cref="FileNotFoundException">The file does not exist.</exception>
		public Universe Open(string file)
		{
			if(file == null || !File.Exists(file))
				throw new FileNotFoundException("The universe file '" + file + "' does not exist.", file);
			return Universe.Load(file);
		}
	}

	/// <summary>
	/// What a plug-in may ask of the designer.
	/// </summary>
	public interface IDesignerSdkWrapper
	{
		bool Visible { get; set; }
		bool Interactive { get; set; }
		Connections Connections { get; }
		Universes Universes { get; }
		string GetInstallDirectory(DsDirectoryID id);
	}

	/// <summary>
	/// The stand-in designer, working in one universe folder.
	/// </summary>
	public class DesignerSdkWrapper : IDesignerSdkWrapper
	{
		private string m_szUniverseFolder;
		private bool m_bVisible = true;
		private bool m_bInteractive = true;
		private Connections m_Connections = new Connections();
		private Universes m_Universes = new Universes();

		/// <summary>
		/// <paramref name="universeFolder"/> is where universes are saved: what
		/// GetInstallDirectory(DsDirectoryID.UNV) returns. There are no connections at first.
		/// </summary>
		public DesignerSdkWrapper(string universeFolder)
		{
			if(universeFolder == null)
				throw new ArgumentNullException("universeFolder");
			m_szUniverseFolder = universeFolder;
		}

		public bool Visible
		{
			get { return m_bVisible; }
			set { m_bVisible = value; }
		}

		public bool Interactive
		{
			get { return m_bInteractive; }
			set { m_bInteractive = value; }
		}

		public Connections Connections
		{
			get { return m_Connections; }
		}

		public Universes Universes
		{
			get { return m_Universes; }
		}

		public string GetInstallDirectory(DsDirectoryID id)
		{
			switch(id)
			{
				case DsDirectoryID.UNV:
					return m_szUniverseFolder;
				default:
					throw new ArgumentOutOfRangeException("id");
			}
		}
	}
}
