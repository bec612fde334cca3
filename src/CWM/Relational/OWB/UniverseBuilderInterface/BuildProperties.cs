using System.IO;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Plugin.Common.Tools;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface
{
	/// <summary>
	/// What the next build or update works on: the CWM file and database, the universe and its
	/// connection, and the options of the property pane.
	/// </summary>
	public class BuildProperties
	{
		#region Enums ******************************************
		/// <summary>
		/// The action under way. Each value has the names the wizard pages use.
		/// </summary>
		public enum tActionType
		{
			UpdateProvider	= 0,
			BuildUniverse	= 1,
			UpdateUniverse	= 2,
			actCreateUniv	= BuildUniverse,
			CREATE			= BuildUniverse,
			actUpdateUniv	= UpdateUniverse,
			UPDATE			= UpdateUniverse
		}

		/// <summary>
		/// Whether the reference file is the default one of the reference folder or one the user
		/// chose.
		/// </summary>
		public enum tReferenceFileType
		{
			DEFAULT					= 0,
			CUSTOM					= 1,
			ReferenceFileDefault	= DEFAULT,
			Exact					= CUSTOM
		}
		#endregion ******************************************

		#region Private properties ******************************************
		private PathConfiguration m_iConfiguration;
		private tActionType m_actionType = tActionType.UpdateProvider;
		private string m_szCWMFile = "";
		private string m_szActiveDatabase = "";
		private string m_szActiveConnection = "";
		private DsConnectionType m_activeConnectionType = DsConnectionType.Personal;
		private string m_szUniverseName = "";
		private string m_szUniverseFile = "";
		private bool m_bSaveUniverseAutomatically = true;
		private bool m_bReplaceExistingUniverse = false;
		private tReferenceFileType m_referenceFileType = tReferenceFileType.DEFAULT;
		private string m_szReferenceFile = "";
		private string m_szParameterFile;
		private string m_szTracesDirectory;
		private CWMDocument.eOptionTechnicalDescription m_optionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.CONCAT;
		#endregion ******************************************

		#region Constructor ******************************************
		/// <summary>
		/// The parameter file defaults to parameters.xml in the parameter folder, the traces to
		/// the temp folder.
		/// </summary>
		public BuildProperties(PathConfiguration iConfiguration)
		{
			m_iConfiguration	= iConfiguration;
			m_szParameterFile	= iConfiguration.ParamFilesPath + "\\parameters.xml";
			m_szTracesDirectory	= Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}
		#endregion ******************************************

		#region Properties ******************************************
		public PathConfiguration Configuration
		{
			get
			{
				return m_iConfiguration;
			}
		}

		public tActionType ActionType
		{
			get
			{
				return m_actionType;
			}
			set
			{
				m_actionType = value;
			}
		}

		public string CWMFile
		{
			get
			{
				return m_szCWMFile;
			}
			set
			{
				m_szCWMFile = value;
			}
		}

		public string ActiveDatabase
		{
			get
			{
				return m_szActiveDatabase;
			}
			set
			{
				m_szActiveDatabase = value;
			}
		}

		public string ActiveConnection
		{
			get
			{
				return m_szActiveConnection;
			}
			set
			{
				m_szActiveConnection = value;
			}
		}

		public DsConnectionType ActiveConnectionType
		{
			get
			{
				return m_activeConnectionType;
			}
			set
			{
				m_activeConnectionType = value;
			}
		}

		public string UniverseName
		{
			get
			{
				return m_szUniverseName;
			}
			set
			{
				m_szUniverseName = value;
			}
		}

		public string UniverseFile
		{
			get
			{
				return m_szUniverseFile;
			}
			set
			{
				m_szUniverseFile = value;
			}
		}

		public bool SaveUniverseAutomatically
		{
			get
			{
				return m_bSaveUniverseAutomatically;
			}
			set
			{
				m_bSaveUniverseAutomatically = value;
			}
		}

		public bool ReplaceExistingUniverse
		{
			get
			{
				return m_bReplaceExistingUniverse;
			}
			set
			{
				m_bReplaceExistingUniverse = value;
			}
		}

		public tReferenceFileType ReferenceFileType
		{
			get
			{
				return m_referenceFileType;
			}
			set
			{
				m_referenceFileType = value;
			}
		}

		/// <summary>
		/// Empty: the default reference file of the reference folder is used.
		/// </summary>
		public string ReferenceFile
		{
			get
			{
				return m_szReferenceFile;
			}
			set
			{
				m_szReferenceFile = value;
			}
		}

		/// <summary>
		/// Empty: no parameter file is written.
		/// </summary>
		public string ParameterFile
		{
			get
			{
				return m_szParameterFile;
			}
			set
			{
				m_szParameterFile = value;
			}
		}

		public string TracesDirectory
		{
			get
			{
				return m_szTracesDirectory;
			}
			set
			{
				m_szTracesDirectory = value;
			}
		}

		/// <summary>
		/// How an update treats the description of an object the universe already has.
		/// </summary>
		public CWMDocument.eOptionTechnicalDescription OptionTechnicalDescription
		{
			get
			{
				return m_optionTechnicalDescription;
			}
			set
			{
				m_optionTechnicalDescription = value;
			}
		}
		#endregion ******************************************
	}
}
