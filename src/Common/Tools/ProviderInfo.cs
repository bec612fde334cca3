/*
 * Holds a format string, an XML file path and a provider list behind plain get/set properties. A
 * new instance starts with an empty path and an empty list.
 */
using System.Collections;

namespace BusinessObjects.Bridges.Plugin.Common.Tools
{
	public class ProviderInfo
	{
		private ArrayList m_providerList=null;
		private string m_XMLFile="";
		private string m_format="";

		public ProviderInfo(string format)
		{
			m_XMLFile = "";
			m_providerList=new ArrayList();
			m_format=format;
		}

		public string Format
		{
			set
			{
				m_format=value;
			}
			get
			{
				return m_format;
			}
		}

		public ArrayList ProviderList
		{
			set
			{
				// The setter accepts null and replaces the list made in the constructor.
				m_providerList=value;
			}
			get
			{
				return m_providerList;
			}
		}

		public string XMLFile
		{
			set
			{
				m_XMLFile=value;
			}
			get
			{
				return m_XMLFile;
			}
		}
	}
}
