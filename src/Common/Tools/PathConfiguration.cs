using System;
using System.IO;

namespace BusinessObjects.Bridges.Plugin.Common.Tools
{
	/// <summary>
	/// The folders the plug-in reads and writes by default: CWM source files, reference files and
	/// parameter files. By default they lie under one base folder in the user's application-data
	/// folder and are created when missing.
	/// </summary>
	public class PathConfiguration
	{
		#region Private properties ******************************************
		private string m_szSourceFilesPath;
		private string m_szReferenceFilesPath;
		private string m_szParamFilesPath;
		#endregion ******************************************

		#region Constructor ******************************************
		public PathConfiguration()
		{
			string szBaseFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\OWBBridge";

			m_szSourceFilesPath		= szBaseFolder + "\\Sources";
			m_szReferenceFilesPath	= szBaseFolder + "\\References";
			m_szParamFilesPath		= szBaseFolder + "\\Parameters";

			if(!Directory.Exists(m_szSourceFilesPath))
				Directory.CreateDirectory(m_szSourceFilesPath);
			if(!Directory.Exists(m_szReferenceFilesPath))
				Directory.CreateDirectory(m_szReferenceFilesPath);
			if(!Directory.Exists(m_szParamFilesPath))
				Directory.CreateDirectory(m_szParamFilesPath);
		}
		#endregion ******************************************

		#region Properties ******************************************
		/// <summary>
		/// Folder where the CWM files are looked for first.
		/// </summary>
		public string SourceFilesPath
		{
			get
			{
				return m_szSourceFilesPath;
			}
			set
			{
				m_szSourceFilesPath = value;
			}
		}

		/// <summary>
		/// Folder of the default reference files.
		/// </summary>
		public string ReferenceFilesPath
		{
			get
			{
				return m_szReferenceFilesPath;
			}
			set
			{
				m_szReferenceFilesPath = value;
			}
		}

		/// <summary>
		/// Folder of the parameter files.
		/// </summary>
		public string ParamFilesPath
		{
			get
			{
				return m_szParamFilesPath;
			}
			set
			{
				m_szParamFilesPath = value;
			}
		}
		#endregion ******************************************
	}
}
