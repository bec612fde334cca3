/*
 * Builds the list of package names in a CWM XML file with the same walk as ExtractionTools.
 * getDatabaseList passes only the CWMDOC format name on to getCWMDatabaseList and returns null
 * otherwise. getCWMDatabaseList opens the file with CWMDocument and visits element children of the
 * document, then XMI.content, then CWM:Package nodes.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Security.Cryptography;
using System.Xml;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.Tools
{
	public class ProviderTool
	{
		public ProviderTool()
		{
		}

		public static ArrayList getDatabaseList(string path_xml_file, string format)
		{
			// Callers must tell null, meaning an unsupported format, apart from an empty list,
			// meaning an unreadable or package-free file.
			if(format!=null)
			{
				if(format.Equals(CWMDocument.eFormat.CWMDOC.ToString()))
				{
					return getCWMDatabaseList(path_xml_file);
				}
			}
			return null;
		}

		public static ArrayList getCWMDatabaseList(string path_CWM)
		{

			ArrayList schemaList = new ArrayList();

			//We check the XML file
			CWMDocument doc = new CWMDocument(
				path_CWM, 
				CWMDocument.eFormat.CWMDOC,
				"CREATE",
				CWMDocument.eOptionUniverse.NO_UNIVERSE,
				"NO_LOG");

			if (doc.RootNode == null)
			{
				//Document does not exist anymore
				return schemaList;
			}

			// An invalid document yields the empty list, so a caller cannot tell it from a valid
			// file with no packages.
			if (doc.invalid)
			{
				return schemaList;
			}
			Database schema = null; 
			if (doc.RootNode.NodeType == XmlNodeType.Document)
			{				
				foreach (XmlNode subNode in doc.RootNode.ChildNodes)
				{
					if (subNode.NodeType == XmlNodeType.Element)
					{
						foreach (XmlNode subNode2 in subNode.ChildNodes)

						{
							if( subNode2.Name.Equals("XMI.content"))
							{
                               
								// Only direct CWM:Package children count, matched by exact name,
								// and their order in the file is kept in the list.
								foreach (XmlNode nodeSchema in subNode2.ChildNodes)
								{

									
									if( nodeSchema.Name.Equals("CWM:Package"))
									{
										//Loading the owners being in the CWM
                                    
										schema = new Database( nodeSchema,null, doc, null);
										// Duplicate base names are not filtered out.
										schemaList.Add(schema.baseName);
									}
								}
							}
						}
					}
				}
			}

			return schemaList;
		}
	}
}
