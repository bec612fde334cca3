/*
 * Lists the package names found in a CWM XML file. getDatabaseList checks the format string, and
 * only the CWMDOC enum name reaches getCWMDatabaseList. getCWMDatabaseList loads the file through
 * CWMDocument, then walks document, element children, XMI.content, CWM:Package. It builds a
 * Database from each package and keeps its baseName.
 */
using System;
using BusinessObjects.Bridges.Common.Parser;
using System.Collections;
using System.Xml;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.Tools
{
	public class ExtractionTools
	{
		public ExtractionTools()
		{
		}

		public static ArrayList getDatabaseList(string path_xml_file, string format)
		{
			// A null or unsupported format returns null, not an empty list.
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

			// A missing root or an invalid document gives an empty list rather than null.
			if (doc.RootNode == null)
			{
				//Document does not exist anymore
				return schemaList;
			}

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
						// Only direct children named exactly XMI.content are searched, and
						// packages nested deeper than its direct children are not listed.
						foreach (XmlNode subNode2 in subNode.ChildNodes)
							{
								if( subNode2.Name.Equals("XMI.content"))
								{	
                                   
									foreach (XmlNode nodeSchema in subNode2.ChildNodes)
									{
										if( nodeSchema.Name.Equals("CWM:Package"))
										{
											//Loading the owners being in the CWM
											schema = new Database( nodeSchema,null, doc, null);
											// Each Database is kept only for its baseName. Two
											// packages with the same name add it twice.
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
