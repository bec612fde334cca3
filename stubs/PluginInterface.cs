// Stand-in for the plug-in host's interface assembly: the contract between the host program and
// a bridge plug-in (the host creates the plug-in and calls it through IBdgPlugin), and the base
// class that plug-ins derive from.

using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;

namespace BusinessObjects.Bridges.PluginInterface
{
	/// <summary>
	/// How the host drives a plug-in. Three modes, each known under four names: the host's
	/// names (typeGUI, typeCOM, typeWS), the call names (UMB_UI, COMBuilder, MqueryAPI), the page
	/// names (ModeModifier, ModeBuilder, ModeReader) and the connection names (GET, ADD, GET_OBJECTS).
	/// </summary>
	public enum tModePluginBuilder
	{
		typeGUI			= 0,
		typeCOM			= 1,
		typeWS			= 2,

		UMB_UI			= typeGUI,
		COMBuilder		= typeCOM,
		MqueryAPI		= typeWS,

		ModeModifier	= typeGUI,
		ModeBuilder		= typeCOM,
		ModeReader		= typeWS,

		GET				= typeGUI,
		ADD				= typeCOM,
		GET_OBJECTS		= typeWS
	}

	/// <summary>
	/// What the host offers to its plug-ins.
	/// </summary>
	public interface IBdgPluginHost
	{
		/// <summary>
		/// The host's main window.
		/// </summary>
		Control Parent { get; }
	}

	/// <summary>
	/// Name, version and description of a plug-in, as the host lists it.
	/// </summary>
	public class PluginDescription
	{
		private string m_szName;
		private string m_szVersion;
		private string m_szDescription;

		public PluginDescription(string name, string version, string description)
		{
			m_szName		= name;
			m_szVersion		= version;
			m_szDescription	= description;
		}

		public string Name
		{
			get { return m_szName; }
		}

		public string Version
		{
			get { return m_szVersion; }
		}

		public string Description
		{
			get { return m_szDescription; }
		}
	}

	/// <summary>
	/// The host calls a plug-in through this interface only.
	/// </summary>
	public interface IBdgPlugin : IDisposable
	{
		IBdgPluginHost Host { get; set; }
		string Version { get; }
		string Name { get; }
		string Description { get; }
		string HelpFileName { get; }
		ImageList ImageList { get; }
		Icon Icon { get; }
		int InfoProvidersCount { get; }
		PluginDescription PluginDescription { get; }

		/// <summary>
		/// The pane the host shows in its options dialog.
		/// </summary>
		PropertyPane OptionsPropertyPage { get; }

		void Initialize();

		/// <summary>
		/// Fills <paramref name="tree"/> with the plug-in's providers, after asking the user for
		/// them; the connection string names the designer connection to use.
		/// </summary>
		bool GetProviders(IDesignerSdkWrapper iDesigner, string szConnectionString, XmlDocument tree);

		bool GetProviders(IDesignerSdkWrapper iDesigner, XmlDocument tree);

		bool BuildUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, ProviderCollection providers);

		bool UpdateUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, Provider provider);

		bool ExportUniverse(tModePluginBuilder mode, IDesignerSdkWrapper iDesigner, IntPtr hWndParent, Provider provider);
	}

	/// <summary>
	/// Base class of the plug-ins: keeps the host, the image list, the icon and the provider
	/// count, and reads the plug-in's name, version and description from its assembly.
	/// </summary>
	public abstract class PluginImplementationBase
	{
		#region Members
		/// <summary>
		/// Images of the provider tree; the plug-in fills it.
		/// </summary>
		protected ImageList m_ImageList = new ImageList();
		/// <summary>
		/// The plug-in's icon; the plug-in sets it.
		/// </summary>
		protected Icon m_Icon;
		/// <summary>
		/// How many providers the last listing found; the plug-in sets it.
		/// </summary>
		protected int m_nProvidersCount;

		private IBdgPluginHost m_Host;
		#endregion

		#region Properties
		public IBdgPluginHost Host
		{
			get { return m_Host; }
			set { m_Host = value; }
		}

		public ImageList ImageList
		{
			get { return m_ImageList; }
		}

		public Icon Icon
		{
			get { return m_Icon; }
		}

		public int InfoProvidersCount
		{
			get { return m_nProvidersCount; }
		}

		/// <summary>
		/// The plug-in assembly's title; its simple name when it has no title.
		/// </summary>
		public string Name
		{
			get
			{
				Assembly assembly = GetType().Assembly;
				AssemblyTitleAttribute title = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyTitleAttribute));
				if(title != null && title.Title.Length != 0)
					return title.Title;
				return assembly.GetName().Name;
			}
		}

		/// <summary>
		/// The plug-in assembly's version.
		/// </summary>
		public string Version
		{
			get
			{
				Version version = GetType().Assembly.GetName().Version;
				return version == null ? "" : version.ToString();
			}
		}

		/// <summary>
		/// The plug-in assembly's description; "" when it has none.
		/// </summary>
		public string Description
		{
			get
			{
				AssemblyDescriptionAttribute description = (AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(GetType().Assembly, typeof(AssemblyDescriptionAttribute));
				return description == null ? "" : description.Description;
			}
		}

		/// <summary>
		/// The help file beside the plug-in assembly: its path with the extension .chm.
		/// </summary>
		public string HelpFileName
		{
			get
			{
				string szLocation = GetType().Assembly.Location;
				if(szLocation == null || szLocation.Length == 0)
					return "";
				return Path.ChangeExtension(szLocation, ".chm");
			}
		}

		public PluginDescription PluginDescription
		{
			get { return new PluginDescription(Name, Version, Description); }
		}
		#endregion

		#region Protected methods
		/// <summary>
		/// Appends to <paramref name="parent"/> an element named <paramref name="type"/> with the
		/// attributes name, value and image, and returns it.
		/// </summary>
		protected XmlElement createElement(XmlDocument doc, XmlNode parent, string type, string name, string value, int imageIndex)
		{
			XmlElement element = doc.CreateElement(type);
			element.SetAttribute("name", name);
			element.SetAttribute("value", value);
			element.SetAttribute("image", imageIndex.ToString(System.Globalization.CultureInfo.InvariantCulture));
			parent.AppendChild(element);
			return element;
		}
		#endregion
	}
}
