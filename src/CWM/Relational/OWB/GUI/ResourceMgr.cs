/*
 * Maps each member of eKeys to a localized string stored under the member's own name, through one
 * static ResourceManager bound to this type's embedded resources. Lookups by enum, by int and by
 * raw string all end in ResourceManager.GetString, so they share the same culture rules and return
 * null for a name with no entry. GetKeys and GetLabelKey give the names without reading any text.
 * The read-only properties at the end wrap GetLabel for the keys that code reads directly instead
 * of through a form localizer.
 */
using System;
using System.Resources;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// The labels of the plug-in, read from ResourceMgr.resx. The texts of the forms are set through
	/// ResourceMgrLocalizer by their key; the code reads the others through the properties below.
	/// </summary>
	public class ResourceMgr
	{
		/// <summary>
		/// The member names are the resource keys themselves, so renaming a member without renaming
		/// its entry in ResourceMgr.resx makes its lookup return null. Members have no explicit
		/// values, so they number from 0 in declaration order. Inserting one in the middle shifts
		/// every later value and changes what GetLabel(int) returns for a stored number.
		/// </summary>
		public enum eKeys
		{
			/// <summary>
			/// Value 0, so GetLabel(0) reads this key.
			/// </summary>
			ID_BUCEP_GB_CWM,
			ID_BUCEP_SUBTITLELABEL,
			/// <summary>
			/// The _COM and _NET members are separate keys. The update pages set the _NET title
			/// through their localizer and, in typeCOM mode only, overwrite it with the matching
			/// _COM property.
			/// </summary>
			ID_BUCEP_TITLELABEL_COM,
			ID_BUCEP_TITLELABEL_NET,
			ID_BUIP_CB_REPLACE_UNV,
			ID_BUIP_CB_SAVE_UNV,
			ID_BUIP_LB_CONNECTION,
			ID_BUIP_LB_UNV_NAME,
			ID_BUIP_SUBTITLELABEL,
			ID_BUIP_TITLELABEL_COM,
			ID_BUIP_TITLELABEL_NET,
			ID_BURP_GB_RESUME,
			ID_BURP_PG_CONNECTION_GRP,
			ID_BURP_PG_CONNECTION_NAME,
			ID_BURP_PG_CONNECTION_NAME_DESC,
			ID_BURP_PG_CONNECTION_TYPE,
			ID_BURP_PG_CONNECTION_TYPE_DESC,
			ID_BURP_PG_FILES_GRP,
			ID_BURP_PG_PARAM_FILE,
			ID_BURP_PG_PARAM_FILE_DESC,
			ID_BURP_PG_REPLACE_UNV,
			ID_BURP_PG_REPLACE_UNV_DESC,
			ID_BURP_PG_SAVE_UNV,
			ID_BURP_PG_SAVE_UNV_DESC,
			ID_BURP_PG_TRACES,
			ID_BURP_PG_TRACES_DESC,
			ID_BURP_PG_TRACES_GRP,
			ID_BURP_PG_UNV_GRP,
			ID_BURP_PG_UNV_NAME,
			ID_BURP_PG_UNV_NAME_DESC,
			ID_BURP_PG_UNV_SRC_FILE,
			ID_BURP_PG_UNV_SRC_FILE_DESC,
			ID_BURP_SUBTITLELABEL,
			ID_BURP_TITLELABEL_COM,
			ID_BURP_TITLELABEL_NET,
			ID_BUWP_LB_NEXT,
			ID_BUWP_TITLE,
			ID_BUWP_TITLE_DESC,
			ID_BUW_BT_BACK,
			ID_BUW_BT_CANCEL,
			ID_BUW_BT_FINISH,
			ID_BUW_BT_NEXT,
			ID_BUW_TITLE,
			ID_BUW_TITLE_COM,
			ID_CBUW_BT_BACK,
			ID_CBUW_BT_CANCEL,
			ID_CBUW_BT_FINISH,
			ID_CBUW_BT_NEXT,
			ID_CUBUW_BT_BACK,
			ID_CUBUW_BT_CANCEL,
			ID_CUBUW_BT_FINISH,
			ID_CUBUW_BT_NEXT,
			ID_CW_BT_BACK,
			ID_CW_BT_CANCEL,
			ID_CW_BT_FINISH,
			ID_CW_BT_NEXT,
			ID_CW_TITLE,
			ID_ERROR_BUCEP_NO_TABLE,
			ID_ERROR_BUIP_CONNECTION,
			ID_ERROR_BUIP_UNV_NAME,
			ID_ERROR_INFOPROVIDER,
			ID_ERROR_MULTIINFOPROVIDER,
			ID_ERROR_PCP_DB_SELECT,
			ID_ERROR_PCP_MULTI_PROVIDER,
			ID_ERROR_PCP_NO_PROVIDER_SELECTED,
			ID_ERROR_PP_REF_FILE,
			ID_ERROR_PP_TRACES_DIR,
			ID_ERROR_PP_XML_PARAM_PARENT_DIR,
			ID_ERROR_PP_XML_SRC_DIR,
			ID_ERROR_UB_CWM_FILE,
			ID_ERROR_UB_DATABASE,
			ID_ERROR_UB_UNV_FILE,
			ID_ERROR_UB_UNV_FILE_EXISTS,
			ID_ERROR_UFCP_UNV_SELECT,
			ID_ERROR_UFCP_UNV_UNV_NOT_EXIST,
			ID_ERROR_XMLFCP_FILE_NOT_EXIST,
			ID_ERROR_XMLFCP_SELECT,
			ID_OF_BT_CANCEL,
			ID_OF_BT_OK,
			ID_OF_TITLE,
			ID_PCP_SUBTITLE,
			ID_PCP_TITLE_CREATE,
			ID_PCP_TITLE_UPDATE,
			ID_PP_GB_REF_FILE,
			ID_PP_GB_TECH_DESC,
			ID_PP_GB_TRACES_DIR,
			ID_PP_GB_XML_FOLDER,
			ID_PP_PH_PROPERTIES,
			ID_PP_RB_CONCAT,
			ID_PP_RB_CUSTOM,
			ID_PP_RB_DEFAULT,
			ID_PP_RB_KEEP,
			ID_PP_RB_REPLACE,
			ID_PP_TP_DESC,
			ID_PP_TP_FILES,
			ID_PP_TP_GENERAL,
			ID_PP_TP_UPDATE,
			ID_UFCP_BT_OPTIONS,
			ID_UFCP_GB_UNV,
			ID_UFCP_LB_UNV,
			ID_UFCP_SUBTITLELABEL,
			ID_UFCP_TITLELABEL_COM,
			ID_UFCP_TITLELABEL_NET,
			ID_UUCEP_GB_BO,
			ID_UUCEP_SUBTITLELABEL,
			ID_UUCEP_TITLELABEL_COM,
			ID_UUCEP_TITLELABEL_NET,
			ID_UUIP_GB_TECH_DESC,
			ID_UUIP_RB_CONCAT,
			ID_UUIP_RB_KEEP,
			ID_UUIP_RB_REPLACE,
			ID_UUIP_SUBTITLELABEL,
			ID_UUIP_TITLELABEL_COM,
			ID_UUIP_TITLELABEL_NET,
			ID_UURP_GB_RESUME,
			ID_UURP_PG_CWM_FILE,
			ID_UURP_PG_CWM_FILE_DESC,
			ID_UURP_PG_DATABASE,
			ID_UURP_PG_DATABASE_DESC,
			ID_UURP_PG_REF_FILE,
			ID_UURP_PG_REF_FILE_DESC,
			ID_UURP_PG_SOURCE_GRP,
			ID_UURP_PG_TECH_DESC,
			ID_UURP_PG_TECH_DESC_DESC,
			ID_UURP_PG_TRACES,
			ID_UURP_PG_TRACES_DESC,
			ID_UURP_PG_TRACES_GRP,
			ID_UURP_PG_UNV_FILE,
			ID_UURP_PG_UNV_FILE_DESC,
			ID_UURP_PG_UNV_GRP,
			ID_UURP_PG_UPDATE_GRP,
			ID_UURP_SUBTITLELABEL,
			ID_UURP_TITLELABEL_COM,
			ID_UURP_TITLELABEL_NET,
			ID_UUWP_LB_NEXT,
			ID_UUWP_TITLE,
			ID_UUWP_TITLE_DESC,
			ID_UUW_BT_BACK,
			ID_UUW_BT_CANCEL,
			ID_UUW_BT_FINISH,
			ID_UUW_BT_NEXT,
			ID_UUW_TITLE,
			ID_UUW_TITLE_COM,
			ID_XMLFCP_GB_FILE,
			ID_XMLFCP_LB_FILE,
			ID_XMLFCP_SUBTITLE,
			ID_XMLFCP_TITLE,
			ID_XMLFCP_UNV_CREATE,
			ID_XMLFCP_UNV_UPDATE,
			/// <summary>
			/// Last member, value 149: the 150 members run from 0 to 149, so only that range of
			/// ints maps to a named member in GetLabel(int).
			/// </summary>
			IP_PP_PARAM_FILE,
		}

		/// <summary>
		/// Built once when the type is first used and shared by every lookup. ResourceManager(Type)
		/// reads the resources named after this type's full name from its assembly, so renaming the
		/// class or moving it to another namespace without moving the resx makes GetString throw
		/// MissingManifestResourceException instead of finding the texts.
		/// </summary>
		private static ResourceManager m_resourceManager = new ResourceManager(typeof(ResourceMgr));

		/// <summary>
		/// GetString uses the current UI culture of the calling thread and falls back to the
		/// neutral resources; a name with no entry in any of them yields null. Example:
		/// eKeys.ID_CW_TITLE looks up the string "ID_CW_TITLE".
		/// </summary>
		public static string GetLabel(eKeys key) { return m_resourceManager.GetString(key.ToString()); }

		/// <summary>
		/// The cast checks nothing: GetLabel(2) reads ID_BUCEP_TITLELABEL_COM. A number outside 0
		/// to 149 becomes an unnamed value whose ToString is its digits, so GetLabel(500) looks up
		/// "500" and gets null unless such an entry exists.
		/// </summary>
		public static string GetLabel(int key) { return GetLabel((eKeys)key); }

		/// <summary>
		/// Null for a key that has no label.
		/// </summary>
		public static string GetLabel(string key) { return m_resourceManager.GetString(key); }

		/// <summary>
		/// Names come back ordered by value, which here is declaration order, one per member, and
		/// none of their texts is read.
		/// </summary>
		public static string[] GetKeys() { return Enum.GetNames(typeof(eKeys)); }

		/// <summary>
		/// Gives the exact string GetLabel(eKeys) would look up, without reading it. It has the
		/// same form as the text IDs the pages pass to SetTextID, such as "ID_UUIP_SUBTITLELABEL".
		/// </summary>
		public static string GetLabelKey(eKeys key) { return key.ToString(); }

		#region Labels read by the code
		/// <summary>
		/// Each getter looks the text up again on every read and nothing is cached, so a UI culture
		/// change between reads shows in the next read, and a key with no entry makes the property
		/// null. Each getter names its eKeys member directly, so renaming a member breaks the
		/// compile here until the property is changed too.
		/// </summary>
		public static string ID_BUCEP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_BUCEP_TITLELABEL_COM); } }
		public static string ID_BUIP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_BUIP_TITLELABEL_COM); } }
		public static string ID_BURP_PG_CONNECTION_GRP { get { return GetLabel(eKeys.ID_BURP_PG_CONNECTION_GRP); } }
		public static string ID_BURP_PG_CONNECTION_NAME { get { return GetLabel(eKeys.ID_BURP_PG_CONNECTION_NAME); } }
		public static string ID_BURP_PG_CONNECTION_NAME_DESC { get { return GetLabel(eKeys.ID_BURP_PG_CONNECTION_NAME_DESC); } }
		public static string ID_BURP_PG_CONNECTION_TYPE { get { return GetLabel(eKeys.ID_BURP_PG_CONNECTION_TYPE); } }
		public static string ID_BURP_PG_CONNECTION_TYPE_DESC { get { return GetLabel(eKeys.ID_BURP_PG_CONNECTION_TYPE_DESC); } }
		public static string ID_BURP_PG_FILES_GRP { get { return GetLabel(eKeys.ID_BURP_PG_FILES_GRP); } }
		public static string ID_BURP_PG_PARAM_FILE { get { return GetLabel(eKeys.ID_BURP_PG_PARAM_FILE); } }
		public static string ID_BURP_PG_PARAM_FILE_DESC { get { return GetLabel(eKeys.ID_BURP_PG_PARAM_FILE_DESC); } }
		public static string ID_BURP_PG_REPLACE_UNV { get { return GetLabel(eKeys.ID_BURP_PG_REPLACE_UNV); } }
		public static string ID_BURP_PG_REPLACE_UNV_DESC { get { return GetLabel(eKeys.ID_BURP_PG_REPLACE_UNV_DESC); } }
		public static string ID_BURP_PG_SAVE_UNV { get { return GetLabel(eKeys.ID_BURP_PG_SAVE_UNV); } }
		public static string ID_BURP_PG_SAVE_UNV_DESC { get { return GetLabel(eKeys.ID_BURP_PG_SAVE_UNV_DESC); } }
		public static string ID_BURP_PG_TRACES { get { return GetLabel(eKeys.ID_BURP_PG_TRACES); } }
		public static string ID_BURP_PG_TRACES_DESC { get { return GetLabel(eKeys.ID_BURP_PG_TRACES_DESC); } }
		public static string ID_BURP_PG_TRACES_GRP { get { return GetLabel(eKeys.ID_BURP_PG_TRACES_GRP); } }
		public static string ID_BURP_PG_UNV_GRP { get { return GetLabel(eKeys.ID_BURP_PG_UNV_GRP); } }
		public static string ID_BURP_PG_UNV_NAME { get { return GetLabel(eKeys.ID_BURP_PG_UNV_NAME); } }
		public static string ID_BURP_PG_UNV_NAME_DESC { get { return GetLabel(eKeys.ID_BURP_PG_UNV_NAME_DESC); } }
		public static string ID_BURP_PG_UNV_SRC_FILE { get { return GetLabel(eKeys.ID_BURP_PG_UNV_SRC_FILE); } }
		public static string ID_BURP_PG_UNV_SRC_FILE_DESC { get { return GetLabel(eKeys.ID_BURP_PG_UNV_SRC_FILE_DESC); } }
		public static string ID_BURP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_BURP_TITLELABEL_COM); } }
		public static string ID_ERROR_BUCEP_NO_TABLE { get { return GetLabel(eKeys.ID_ERROR_BUCEP_NO_TABLE); } }
		public static string ID_ERROR_BUIP_CONNECTION { get { return GetLabel(eKeys.ID_ERROR_BUIP_CONNECTION); } }
		public static string ID_ERROR_BUIP_UNV_NAME { get { return GetLabel(eKeys.ID_ERROR_BUIP_UNV_NAME); } }
		public static string ID_ERROR_INFOPROVIDER { get { return GetLabel(eKeys.ID_ERROR_INFOPROVIDER); } }
		public static string ID_ERROR_MULTIINFOPROVIDER { get { return GetLabel(eKeys.ID_ERROR_MULTIINFOPROVIDER); } }
		public static string ID_ERROR_PCP_DB_SELECT { get { return GetLabel(eKeys.ID_ERROR_PCP_DB_SELECT); } }
		public static string ID_ERROR_PCP_MULTI_PROVIDER { get { return GetLabel(eKeys.ID_ERROR_PCP_MULTI_PROVIDER); } }
		public static string ID_ERROR_PCP_NO_PROVIDER_SELECTED { get { return GetLabel(eKeys.ID_ERROR_PCP_NO_PROVIDER_SELECTED); } }
		public static string ID_ERROR_PP_REF_FILE { get { return GetLabel(eKeys.ID_ERROR_PP_REF_FILE); } }
		public static string ID_ERROR_PP_TRACES_DIR { get { return GetLabel(eKeys.ID_ERROR_PP_TRACES_DIR); } }
		public static string ID_ERROR_PP_XML_PARAM_PARENT_DIR { get { return GetLabel(eKeys.ID_ERROR_PP_XML_PARAM_PARENT_DIR); } }
		public static string ID_ERROR_PP_XML_SRC_DIR { get { return GetLabel(eKeys.ID_ERROR_PP_XML_SRC_DIR); } }
		public static string ID_ERROR_UB_CWM_FILE { get { return GetLabel(eKeys.ID_ERROR_UB_CWM_FILE); } }
		public static string ID_ERROR_UB_DATABASE { get { return GetLabel(eKeys.ID_ERROR_UB_DATABASE); } }
		public static string ID_ERROR_UB_UNV_FILE { get { return GetLabel(eKeys.ID_ERROR_UB_UNV_FILE); } }
		public static string ID_ERROR_UB_UNV_FILE_EXISTS { get { return GetLabel(eKeys.ID_ERROR_UB_UNV_FILE_EXISTS); } }
		public static string ID_ERROR_UFCP_UNV_SELECT { get { return GetLabel(eKeys.ID_ERROR_UFCP_UNV_SELECT); } }
		public static string ID_ERROR_UFCP_UNV_UNV_NOT_EXIST { get { return GetLabel(eKeys.ID_ERROR_UFCP_UNV_UNV_NOT_EXIST); } }
		public static string ID_ERROR_XMLFCP_FILE_NOT_EXIST { get { return GetLabel(eKeys.ID_ERROR_XMLFCP_FILE_NOT_EXIST); } }
		public static string ID_ERROR_XMLFCP_SELECT { get { return GetLabel(eKeys.ID_ERROR_XMLFCP_SELECT); } }
		public static string ID_PCP_TITLE_CREATE { get { return GetLabel(eKeys.ID_PCP_TITLE_CREATE); } }
		public static string ID_PCP_TITLE_UPDATE { get { return GetLabel(eKeys.ID_PCP_TITLE_UPDATE); } }
		public static string ID_UFCP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_UFCP_TITLELABEL_COM); } }
		/// <summary>
		/// Read by UpdateUniverseChooseElementsPage in typeCOM mode, after its localizer has set
		/// the ID_UUCEP_TITLELABEL_NET text.
		/// </summary>
		public static string ID_UUCEP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_UUCEP_TITLELABEL_COM); } }
		/// <summary>
		/// Read by UpdateUniverseInformationPage in typeCOM mode, replacing the
		/// ID_UUIP_TITLELABEL_NET title.
		/// </summary>
		public static string ID_UUIP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_UUIP_TITLELABEL_COM); } }
		/// <summary>
		/// The ID_UURP_PG_ keys from here to ID_UURP_PG_UPDATE_GRP feed
		/// UpdateUniverseResumePage.InitData. The plain ones name rows, the _DESC ones describe
		/// them and the _GRP ones name the grid categories.
		/// </summary>
		public static string ID_UURP_PG_CWM_FILE { get { return GetLabel(eKeys.ID_UURP_PG_CWM_FILE); } }
		public static string ID_UURP_PG_CWM_FILE_DESC { get { return GetLabel(eKeys.ID_UURP_PG_CWM_FILE_DESC); } }
		public static string ID_UURP_PG_DATABASE { get { return GetLabel(eKeys.ID_UURP_PG_DATABASE); } }
		public static string ID_UURP_PG_DATABASE_DESC { get { return GetLabel(eKeys.ID_UURP_PG_DATABASE_DESC); } }
		public static string ID_UURP_PG_REF_FILE { get { return GetLabel(eKeys.ID_UURP_PG_REF_FILE); } }
		public static string ID_UURP_PG_REF_FILE_DESC { get { return GetLabel(eKeys.ID_UURP_PG_REF_FILE_DESC); } }
		public static string ID_UURP_PG_SOURCE_GRP { get { return GetLabel(eKeys.ID_UURP_PG_SOURCE_GRP); } }
		public static string ID_UURP_PG_TECH_DESC { get { return GetLabel(eKeys.ID_UURP_PG_TECH_DESC); } }
		public static string ID_UURP_PG_TECH_DESC_DESC { get { return GetLabel(eKeys.ID_UURP_PG_TECH_DESC_DESC); } }
		public static string ID_UURP_PG_TRACES { get { return GetLabel(eKeys.ID_UURP_PG_TRACES); } }
		public static string ID_UURP_PG_TRACES_DESC { get { return GetLabel(eKeys.ID_UURP_PG_TRACES_DESC); } }
		public static string ID_UURP_PG_TRACES_GRP { get { return GetLabel(eKeys.ID_UURP_PG_TRACES_GRP); } }
		public static string ID_UURP_PG_UNV_FILE { get { return GetLabel(eKeys.ID_UURP_PG_UNV_FILE); } }
		public static string ID_UURP_PG_UNV_FILE_DESC { get { return GetLabel(eKeys.ID_UURP_PG_UNV_FILE_DESC); } }
		public static string ID_UURP_PG_UNV_GRP { get { return GetLabel(eKeys.ID_UURP_PG_UNV_GRP); } }
		public static string ID_UURP_PG_UPDATE_GRP { get { return GetLabel(eKeys.ID_UURP_PG_UPDATE_GRP); } }
		/// <summary>
		/// Read by UpdateUniverseResumePage in typeCOM mode, replacing the ID_UURP_TITLELABEL_NET
		/// title.
		/// </summary>
		public static string ID_UURP_TITLELABEL_COM { get { return GetLabel(eKeys.ID_UURP_TITLELABEL_COM); } }
		public static string ID_XMLFCP_UNV_CREATE { get { return GetLabel(eKeys.ID_XMLFCP_UNV_CREATE); } }
		public static string ID_XMLFCP_UNV_UPDATE { get { return GetLabel(eKeys.ID_XMLFCP_UNV_UPDATE); } }
		#endregion
	}
}
