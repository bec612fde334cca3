using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface
{
	/// <summary>
	/// Builds and updates universes in the designer from the tables and columns of one database of
	/// a CWM file. Errors are thrown as exceptions whose message is a ResourceMgr label.
	/// </summary>
	public class UniverseBuilder
	{
		#region XML tags **************************************************
		private const string tag_nodeReference	= "Reference";
		private const string tag_nodeTable		= "Table";
		private const string tag_nodeColumn		= "Column";
		#endregion **************************************************

		#region Private properties ******************************************
		private BuildProperties m_iActiveProperties;
		private TreeDataObject m_CWMTreeDataObject	= new TreeDataObject("", "");
		private TreeDataObject m_BOTreeDataObject	= new TreeDataObject("", "");
		#endregion ******************************************

		#region Constructor ******************************************
		public UniverseBuilder(PathConfiguration iConfiguration)
		{
			m_iActiveProperties = new BuildProperties(iConfiguration);
		}
		#endregion ******************************************

		#region Properties ******************************************
		public BuildProperties ActiveProperties
		{
			get
			{
				return m_iActiveProperties;
			}
		}

		/// <summary>
		/// Root of the CWM tree: its child nodes are the tables of the active database, theirs the
		/// columns. A table or column is used when it is checked.
		/// </summary>
		public TreeDataObject CWMTreeDataObject
		{
			get
			{
				return m_CWMTreeDataObject;
			}
		}

		/// <summary>
		/// Root of the universe tree: its child nodes are the classes of the universe file, theirs
		/// the objects.
		/// </summary>
		public TreeDataObject BOTreeDataObject
		{
			get
			{
				return m_BOTreeDataObject;
			}
		}
		#endregion ******************************************

		#region Public methods ******************************************
		/// <summary>
		/// One provider per database of the CWM file, in document order.
		/// </summary>
		public DatabaseProviderCollection getDatabaseList(string szCWMFile)
		{
			DatabaseProviderCollection providers = new DatabaseProviderCollection();
			foreach(string szName in Tools.ProviderTool.getDatabaseList(szCWMFile, CWMDocument.eFormat.CWMDOC.ToString()))
				providers.Add(new DatabaseProvider(szName));
			return providers;
		}

		/// <summary>
		/// Fills the CWM tree with the tables and columns of the active database, all checked.
		/// </summary>
		public void loadCWMTree()
		{
			m_CWMTreeDataObject.ChildNodes.Clear();
			m_CWMTreeDataObject.ChildNodes.AddRange(this.loadCWMTables());
		}

		/// <summary>
		/// Fills the universe tree with the classes and objects of the universe file.
		/// </summary>
		public void loadBOTree(IDesignerSdkWrapper iDesigner)
		{
			m_BOTreeDataObject.ChildNodes.Clear();
			Universe universe = this.openUniverse(iDesigner);
			foreach(UniverseClass universeClass in universe.Classes)
			{
				TreeDataObject classNode = new TreeDataObject(universeClass.Name, "");
				foreach(UniverseObject universeObject in universeClass.Objects)
					classNode.ChildNodes.Add(new TreeDataObject(universeObject.Name, universeObject.Description));
				m_BOTreeDataObject.ChildNodes.Add(classNode);
			}
		}

		/// <summary>
		/// A new universe with a table and a class per checked table and an object per checked
		/// column, saved in the designer's universe folder when SaveUniverseAutomatically.
		/// </summary>
		public void buildUniverse(IDesignerSdkWrapper iDesigner)
		{
			List<string> trace = new List<string>();
			List<TreeDataObject> reference = this.getCheckedTables();

			Universe universe	= iDesigner.Universes.Add();
			universe.Name		= m_iActiveProperties.UniverseName;
			universe.Connection	= m_iActiveProperties.ActiveConnection;

			foreach(TreeDataObject tableNode in reference)
			{
				universe.Tables.Add(tableNode.Name);
				trace.Add("Added table " + tableNode.Name);
				UniverseClass universeClass = this.addClass(universe, tableNode.Name);
				foreach(TreeDataObject columnNode in tableNode.ChildNodes)
					this.addObject(universeClass, tableNode.Name, columnNode, trace);
			}

			#region Save ******************************************
			if(m_iActiveProperties.SaveUniverseAutomatically)
			{
				string szFile = iDesigner.GetInstallDirectory(DsDirectoryID.UNV) + "\\" + m_iActiveProperties.UniverseName + ".unv";
				if(File.Exists(szFile) && !m_iActiveProperties.ReplaceExistingUniverse)
					throw new Exception(string.Format(ResourceMgr.ID_ERROR_UB_UNV_FILE_EXISTS, szFile));
				universe.SaveAs(szFile);
				m_iActiveProperties.UniverseFile = szFile;
			}
			#endregion ******************************************

			this.writeReferenceFile(reference);
			this.writeParameterFile();
			this.writeTrace("build", trace);
		}

		/// <summary>
		/// Adds to the universe file the checked tables and columns it lacks, sets the descriptions
		/// of the objects it has by OptionTechnicalDescription, removes what the previous reference
		/// file lists and the CWM no longer holds, and saves it over the universe file.
		/// </summary>
		public void updateUniverse(IDesignerSdkWrapper iDesigner)
		{
			List<string> trace = new List<string>();
			Universe universe = this.openUniverse(iDesigner);
			List<TreeDataObject> previous = this.readReferenceFile();
			List<TreeDataObject> cwmTables = this.loadCWMTables();
			List<TreeDataObject> reference = this.getCheckedTables();

			#region Add and change ******************************************
			foreach(TreeDataObject tableNode in reference)
			{
				if(!universe.Tables.Contains(tableNode.Name))
				{
					universe.Tables.Add(tableNode.Name);
					trace.Add("Added table " + tableNode.Name);
				}
				UniverseClass universeClass = this.findClass(universe, tableNode.Name);
				if(universeClass == null)
					universeClass = this.addClass(universe, tableNode.Name);

				foreach(TreeDataObject columnNode in tableNode.ChildNodes)
				{
					UniverseObject universeObject = this.findObject(universeClass, columnNode.Name);
					if(universeObject == null)
					{
						this.addObject(universeClass, tableNode.Name, columnNode, trace);
						continue;
					}
					string szDescription = this.mergeDescription(universeObject.Description, columnNode.Description);
					if(szDescription != universeObject.Description)
					{
						universeObject.Description = szDescription;
						trace.Add("Changed description " + tableNode.Name + "." + columnNode.Name);
					}
				}
			}
			#endregion ******************************************

			#region Remove what the CWM no longer holds ******************************************
			foreach(TreeDataObject previousTable in previous)
			{
				TreeDataObject cwmTable = this.findNode(cwmTables, previousTable.Name);
				UniverseClass universeClass = this.findClass(universe, previousTable.Name);
				if(cwmTable == null)
				{
					bool bRemoved = universe.Tables.Remove(previousTable.Name);
					if(universeClass != null)
						bRemoved = universe.Classes.Remove(universeClass) || bRemoved;
					if(bRemoved)
						trace.Add("Removed table " + previousTable.Name);
					continue;
				}

				// The tables and columns of the previous reference that the CWM still holds stay
				// in the new one.
				TreeDataObject tableNode = this.findNode(reference, previousTable.Name);
				if(tableNode == null)
				{
					tableNode = new TreeDataObject(cwmTable.Name, cwmTable.Description);
					reference.Add(tableNode);
				}
				foreach(TreeDataObject previousColumn in previousTable.ChildNodes)
				{
					if(this.findNode(cwmTable.ChildNodes, previousColumn.Name) != null)
					{
						if(this.findNode(tableNode.ChildNodes, previousColumn.Name) == null)
							tableNode.ChildNodes.Add(new TreeDataObject(previousColumn.Name, ""));
						continue;
					}
					UniverseObject universeObject = universeClass == null ? null : this.findObject(universeClass, previousColumn.Name);
					if(universeObject != null)
					{
						universeClass.Objects.Remove(universeObject);
						trace.Add("Removed object " + previousTable.Name + "." + previousColumn.Name);
					}
				}
			}
			#endregion ******************************************

			universe.SaveAs(m_iActiveProperties.UniverseFile);

			this.writeReferenceFile(reference);
			this.writeParameterFile();
			this.writeTrace("update", trace);
		}
		#endregion ******************************************

		#region Private ********* CWM and universe ******************************************
		/// <summary>
		/// The tables and columns of the active database in the CWM file, all checked. Looks the
		/// database up as ProviderTool lists it: XMI > XMI.content > CWM:Package.
		/// </summary>
		private List<TreeDataObject> loadCWMTables()
		{
			string szCWMFile = m_iActiveProperties.CWMFile;
			CWMDocument doc = new CWMDocument(
				szCWMFile,
				CWMDocument.eFormat.CWMDOC,
				"CREATE",
				CWMDocument.eOptionUniverse.NO_UNIVERSE,
				"NO_LOG");
			if(doc.RootNode == null || doc.invalid)
				throw new Exception(string.Format(ResourceMgr.ID_ERROR_UB_CWM_FILE, szCWMFile));

			XmlNode package = null;
			foreach(XmlNode subNode in doc.RootNode.ChildNodes)
			{
				foreach(XmlNode subNode2 in subNode.ChildNodes)
				{
					if(!subNode2.Name.Equals("XMI.content"))
						continue;
					foreach(XmlNode nodeSchema in subNode2.ChildNodes)
					{
						if(package == null && nodeSchema.Name.Equals("CWM:Package")
							&& ((XmlElement)nodeSchema).GetAttribute("name").Equals(m_iActiveProperties.ActiveDatabase))
							package = nodeSchema;
					}
				}
			}
			if(package == null)
				throw new Exception(string.Format(ResourceMgr.ID_ERROR_UB_DATABASE, m_iActiveProperties.ActiveDatabase));

			Database database = new Database(package, null, doc, null);
			List<TreeDataObject> tables = new List<TreeDataObject>();
			foreach(Table table in database.Tables)
			{
				TreeDataObject tableNode = new TreeDataObject(table.Name, table.Description);
				tableNode.Checked = true;
				foreach(Column column in table.Columns)
				{
					TreeDataObject columnNode = new TreeDataObject(column.Name, column.Description);
					columnNode.Checked = true;
					tableNode.ChildNodes.Add(columnNode);
				}
				tables.Add(tableNode);
			}
			return tables;
		}

		/// <summary>
		/// The checked tables of the CWM tree, each with its checked columns only.
		/// </summary>
		private List<TreeDataObject> getCheckedTables()
		{
			List<TreeDataObject> tables = new List<TreeDataObject>();
			foreach(TreeDataObject tableNode in m_CWMTreeDataObject.ChildNodes)
			{
				if(!tableNode.Checked)
					continue;
				TreeDataObject table = new TreeDataObject(tableNode.Name, tableNode.Description);
				foreach(TreeDataObject columnNode in tableNode.ChildNodes)
				{
					if(columnNode.Checked)
						table.ChildNodes.Add(columnNode);
				}
				tables.Add(table);
			}
			return tables;
		}

		private Universe openUniverse(IDesignerSdkWrapper iDesigner)
		{
			string szFile = m_iActiveProperties.UniverseFile;
			if(!File.Exists(szFile))
				throw new Exception(string.Format(ResourceMgr.ID_ERROR_UB_UNV_FILE, szFile));
			return iDesigner.Universes.Open(szFile);
		}

		private UniverseClass addClass(Universe universe, string szName)
		{
			UniverseClass universeClass = new UniverseClass();
			universeClass.Name = szName;
			universe.Classes.Add(universeClass);
			return universeClass;
		}

		/// <summary>
		/// An object named after the column, selecting TABLE.COLUMN, with the column's description.
		/// </summary>
		private void addObject(UniverseClass universeClass, string szTableName, TreeDataObject columnNode, List<string> trace)
		{
			UniverseObject universeObject	= new UniverseObject();
			universeObject.Name				= columnNode.Name;
			universeObject.Select			= szTableName + "." + columnNode.Name;
			universeObject.Description		= columnNode.Description;
			universeClass.Objects.Add(universeObject);
			trace.Add("Added object " + szTableName + "." + columnNode.Name);
		}

		private UniverseClass findClass(Universe universe, string szName)
		{
			foreach(UniverseClass universeClass in universe.Classes)
			{
				if(universeClass.Name == szName)
					return universeClass;
			}
			return null;
		}

		private UniverseObject findObject(UniverseClass universeClass, string szName)
		{
			foreach(UniverseObject universeObject in universeClass.Objects)
			{
				if(universeObject.Name == szName)
					return universeObject;
			}
			return null;
		}

		private TreeDataObject findNode(List<TreeDataObject> nodes, string szName)
		{
			foreach(TreeDataObject node in nodes)
			{
				if(node.Name == szName)
					return node;
			}
			return null;
		}

		/// <summary>
		/// KEEP: the universe's description; REPLACE: the CWM's; CONCAT: the universe's followed by
		/// the CWM's, unless the universe's already contains it.
		/// </summary>
		private string mergeDescription(string szUniverseDescription, string szCWMDescription)
		{
			switch(m_iActiveProperties.OptionTechnicalDescription)
			{
				case CWMDocument.eOptionTechnicalDescription.KEEP:
					return szUniverseDescription;

				case CWMDocument.eOptionTechnicalDescription.REPLACE:
					return szCWMDescription;

				default:
					if(szUniverseDescription.Contains(szCWMDescription))
						return szUniverseDescription;
					if(szUniverseDescription.Length == 0)
						return szCWMDescription;
					return szUniverseDescription + " " + szCWMDescription;
			}
		}
		#endregion ******************************************

		#region Private ********* reference, parameters and trace ******************************************
		/// <summary>
		/// ReferenceFile, or when it is empty the default one: the formula of UNVFileChooserPage.
		/// </summary>
		private string getReferenceFile()
		{
			if(m_iActiveProperties.ReferenceFile.Length != 0)
				return m_iActiveProperties.ReferenceFile;
			return m_iActiveProperties.Configuration.ReferenceFilesPath
				+ "\\" + m_iActiveProperties.ActiveDatabase + "_" + m_iActiveProperties.UniverseName + ".xml";
		}

		/// <summary>
		/// The tables and columns the reference file lists; none when it does not exist.
		/// </summary>
		private List<TreeDataObject> readReferenceFile()
		{
			List<TreeDataObject> tables = new List<TreeDataObject>();
			string szFile = this.getReferenceFile();
			if(!File.Exists(szFile))
				return tables;

			XmlDocument doc = new XmlDocument();
			using(StreamReader reader = new StreamReader(szFile))
				doc.Load(reader);
			foreach(XmlElement tableElement in doc.DocumentElement.GetElementsByTagName(tag_nodeTable))
			{
				TreeDataObject tableNode = new TreeDataObject(tableElement.GetAttribute("name"), "");
				foreach(XmlElement columnElement in tableElement.GetElementsByTagName(tag_nodeColumn))
					tableNode.ChildNodes.Add(new TreeDataObject(columnElement.GetAttribute("name"), ""));
				tables.Add(tableNode);
			}
			return tables;
		}

		/// <summary>
		/// &lt;Reference database="" universe=""&gt;&lt;Table name=""&gt;&lt;Column name=""/&gt;&lt;/Table&gt;&lt;/Reference&gt;
		/// </summary>
		private void writeReferenceFile(List<TreeDataObject> tables)
		{
			string szFile = this.getReferenceFile();
			string szFolder = Path.GetDirectoryName(szFile);
			if(szFolder.Length != 0 && !Directory.Exists(szFolder))
				Directory.CreateDirectory(szFolder);

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using(XmlWriter writer = XmlWriter.Create(szFile, settings))
			{
				writer.WriteStartElement(tag_nodeReference);
				writer.WriteAttributeString("database", m_iActiveProperties.ActiveDatabase);
				writer.WriteAttributeString("universe", m_iActiveProperties.UniverseName);
				foreach(TreeDataObject tableNode in tables)
				{
					writer.WriteStartElement(tag_nodeTable);
					writer.WriteAttributeString("name", tableNode.Name);
					foreach(TreeDataObject columnNode in tableNode.ChildNodes)
					{
						writer.WriteStartElement(tag_nodeColumn);
						writer.WriteAttributeString("name", columnNode.Name);
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// The build properties, one element each, when ParameterFile is set.
		/// </summary>
		private void writeParameterFile()
		{
			BuildProperties properties = m_iActiveProperties;
			if(properties.ParameterFile.Length == 0)
				return;

			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using(XmlWriter writer = XmlWriter.Create(properties.ParameterFile, settings))
			{
				writer.WriteStartElement("BuildProperties");
				writer.WriteElementString("ActionType", properties.ActionType.ToString());
				writer.WriteElementString("CWMFile", properties.CWMFile);
				writer.WriteElementString("ActiveDatabase", properties.ActiveDatabase);
				writer.WriteElementString("ActiveConnection", properties.ActiveConnection);
				writer.WriteElementString("ActiveConnectionType", properties.ActiveConnectionType.ToString());
				writer.WriteElementString("UniverseName", properties.UniverseName);
				writer.WriteElementString("UniverseFile", properties.UniverseFile);
				writer.WriteElementString("SaveUniverseAutomatically", XmlConvert.ToString(properties.SaveUniverseAutomatically));
				writer.WriteElementString("ReplaceExistingUniverse", XmlConvert.ToString(properties.ReplaceExistingUniverse));
				writer.WriteElementString("ReferenceFileType", properties.ReferenceFileType.ToString());
				writer.WriteElementString("ReferenceFile", properties.ReferenceFile);
				writer.WriteElementString("TracesDirectory", properties.TracesDirectory);
				writer.WriteElementString("OptionTechnicalDescription", properties.OptionTechnicalDescription.ToString());
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Appends to TracesDirectory\UniverseName.log a header line, then one line per change.
		/// </summary>
		private void writeTrace(string szAction, List<string> trace)
		{
			string szFile = m_iActiveProperties.TracesDirectory + "\\" + m_iActiveProperties.UniverseName + ".log";
			using(StreamWriter writer = new StreamWriter(szFile, true))
			{
				writer.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + szAction + " " + m_iActiveProperties.UniverseFile);
				foreach(string szLine in trace)
					writer.WriteLine(szLine);
			}
		}
		#endregion ******************************************
	}
}
