/*
 * Acts as a plugin that reads a CWM file through a shared UniverseBuilder and lets the host list
 * its databases as providers and then build or update a universe in Designer from one of them.
 * Public entry points record the Designer wrapper in m_iDesigner, fill
 * m_iCWMBuilder.ActiveProperties (directly or through a modal wizard), then call the private
 * buildUniverse, updateUniverse or getProviders wrappers, which call the builder and turn any
 * exception into a log entry, a message box and a false result. After each build or update the
 * builder's tree data objects are emptied so the next operation starts from empty trees.
 */
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB
{
	public class PluginImplementation : BusinessObjects.Bridges.PluginInterface.PluginImplementationBase,
		BusinessObjects.Bridges.PluginInterface.IBdgPlugin
	{
		#region XML tags **************************************************
		/// <summary>
		/// Element names for the provider tree built by createXmlDocument; tag_nodeDatabase is also
		/// the provider type that assignBuildProperties and assignUpdateProperties accept.
		/// </summary>
		private const string tag_nodeRoot		= "Root";
		private const string tag_nodeCWMFile	= "CWM_File";
		private const string tag_nodeDatabase	= "Database";
		#endregion **************************************************

		#region Private properties ******************************************
		/// <summary>
		/// Shared by every wizard and action in this class; each entry point writes its settings
		/// into ActiveProperties before the builder runs.
		/// </summary>
		private BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.UniverseBuilder
			m_iCWMBuilder;
		private BusinessObjects.Bridges.Plugin.Common.Tools.PathConfiguration
			m_iConfiguration;
		/// <summary>
		/// Null until an entry point assigns it; assignConnection, buildUniverse and updateUniverse
		/// read it, so they must run only after one of the public methods has set it.
		/// </summary>
		private BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper
			m_iDesigner;
		#endregion ******************************************

		#region Constructor / public ******************************************
		#region Constructor ******************************************
		/// <summary>
		/// The builder is created with the path configuration, and the image list and icon are
		/// loaded from embedded resources, so a missing resource makes construction fail.
		/// </summary>
		public PluginImplementation()
		{
			try
			{
				#region Path
				this.m_iConfiguration	= new BusinessObjects.Bridges.Plugin.Common.Tools.PathConfiguration();
				#endregion

				#region Builder
				this.m_iCWMBuilder	=  new BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.UniverseBuilder(
					this.m_iConfiguration
					);
				#endregion

				#region UI
				this.createImageList();
				this.createIcon();
				#endregion
			}
			catch(System.Exception e)
			{
				throw e;
			}

		}
		#endregion ******************************************

		#region public Drivers / Objects / Credentials *************
		/// <summary>
		/// Returns the same builder instance the wizards receive, so changes made through it show
		/// up in the next build or update.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.UniverseBuilder
			Builder
		{
			get
			{
				return this.m_iCWMBuilder;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper
			Designer
		{
			get{
				return this.m_iDesigner;
			}
		}
		#endregion *************

		#region public Properties ******************************************
		/// <summary>
		/// A new panel bound to the shared builder is created on every read of this property.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane.PropertyPane OptionsPropertyPage
		{
			get
			{
				return new BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.PropertyPanel(this.m_iCWMBuilder);
			}
		}
		#endregion ******************************************

		#region public Method ********************************************
		/// <summary>
		/// Looks up the connection named by the DesignerConnection key of szConnectionString among
		/// Designer's connections and returns false before any wizard is shown if it is absent. A
		/// null tree is replaced by a local XmlDocument, which the caller never sees because the
		/// parameter is passed by value.
		/// </summary>
		public bool GetProviders
			(
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			string szConnectionString,
			System.Xml.XmlDocument tree
			)
		{
			bool bReturn			= true;
			this.m_iDesigner	= iDesigner;

			BusinessObjects.Bridges.Common.Tools.Arguments arguments = new BusinessObjects.Bridges.Common.Tools.Arguments(szConnectionString);
			string szDesignerConnectionName	= arguments["DesignerConnection"];
			if(!this.assignConnection(szDesignerConnectionName))
				return false;

			if(tree == null)
				tree	= new System.Xml.XmlDocument();
		
			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ConnectWizard wizard	= new BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ConnectWizard(this.m_iCWMBuilder);
			if(wizard.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				// Host stays null unless the host assigned it through IBdgPlugin.Host, hence the
				// check.
				if(this.Host!=null)
					this.Host.Parent.Refresh();
				bReturn = this.getProviders(tree);
			}
			else
				bReturn = false;

			wizard.Dispose();

			return(bReturn);
		}

		/// <summary>
		/// Same flow as the overload above but without the connection lookup, so ActiveConnection
		/// keeps whatever value it held before.
		/// </summary>
		public bool GetProviders
			(
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			System.Xml.XmlDocument tree
			)
		{
			bool bReturn			= true;
			this.m_iDesigner	= iDesigner;

			if(tree == null)
				tree	= new System.Xml.XmlDocument();
		
			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ConnectWizard wizard	= new BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ConnectWizard(this.m_iCWMBuilder);
			if(wizard.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
			{
				if(this.Host!=null)
					this.Host.Parent.Refresh();
				bReturn = this.getProviders(tree);
			}
			else
				bReturn = false;

			wizard.Dispose();

			return(bReturn);
		}

		/// <summary>
		/// Dispatches on mode: hWndParent is only used on the COM path and providers only on the
		/// UMB_UI path; every other mode returns false without doing anything.
		/// </summary>
		public bool BuildUniverse
			(
			BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode,
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			System.IntPtr	hWndParent,
			BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderCollection			providers
			)
		{
			switch(mode)
			{
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.COMBuilder:
					return this.COMBuildUniverse(iDesigner,hWndParent);

				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.MqueryAPI:
					return false;

				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMB_UI:
					return this.UMBUIBuildUniverse(iDesigner,providers);

				default:
					return false;
			}
		}

		/// <summary>
		/// Same dispatch as BuildUniverse, forwarding a single provider to the UMB_UI path.
		/// </summary>
		public bool UpdateUniverse
			(
			BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode,
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			System.IntPtr	hWndParent,
			BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider	provider
			)
		{
			switch(mode)
			{
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.COMBuilder:
					return this.COMUpdateUniverse(iDesigner,hWndParent);

				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.MqueryAPI:
					return false;

				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.UMB_UI:
					return this.UMBUIUpdateUniverse(iDesigner,provider);

				default:
					return false;
			}
		}

		public bool ExportUniverse
			(
			BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode,
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			System.IntPtr	hWndParent,
			BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider	provider
			)
		{
			bool bReturn = true;
			return bReturn;			
		}
		#endregion ******************************************
		#endregion ******************************************

		#region Private ******************************************
		#region author team access *************
		/// <summary>
		/// Requires exactly one provider: with a count of 2 the multi-provider error is logged and
		/// shown, with a count of 0 the missing-provider error is shown, and with a count of 1 the
		/// provider must also be of type Database for assignBuildProperties to succeed.
		/// </summary>
		private bool UMBUIBuildUniverse
			(
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderCollection providers
			)
		{
			if(providers == null)
				return false;
			bool bReturn	= true;

			string sMsg;
			if(providers.Count>1)
			{
				sMsg = ResourceMgr.ID_ERROR_MULTIINFOPROVIDER;

				BusinessObjects.Bridges.Common.Log.LogConsole.WriteMessage
					(
					sMsg,
					BusinessObjects.Bridges.Common.Log.MessageType.Failure,
					BusinessObjects.Bridges.Common.Log.Pane.Output
					);
				System.Windows.Forms.MessageBox.Show
					(
						sMsg,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error
					);
				return false;
			}
			
			if(providers.Count==1)
			{
				BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider = providers[0];
				if(!this.assignBuildProperties(provider))
					return false;
			}
			else
			{
				sMsg = ResourceMgr.ID_ERROR_INFOPROVIDER;

				BusinessObjects.Bridges.Common.Log.LogConsole.WriteMessage
					(
						sMsg,
						BusinessObjects.Bridges.Common.Log.MessageType.Failure,
						BusinessObjects.Bridges.Common.Log.Pane.Output
					);
				System.Windows.Forms.MessageBox.Show
					(
						sMsg,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error
					);
				return false;
			}
			// Read from the parameter before m_iDesigner is replaced, so cancelling the wizard
			// restores the visibility Designer had on entry.
			bool bOldVisible = iDesigner.Visible;
			this.m_iDesigner	= iDesigner;
			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.BuildUniverseWizard wizard = new
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.BuildUniverseWizard(
					this.m_iCWMBuilder,
					this.m_iDesigner
				);

			if(wizard.ShowDialog()!=System.Windows.Forms.DialogResult.Cancel)
			{
				if(this.Host!=null)
					this.Host.Parent.Refresh();
				// Designer is hidden and made non-interactive while the builder works; since
				// buildUniverse catches all exceptions, the two restore lines below still run when
				// the build fails, and they set Visible to true rather than to bOldVisible.
				this.m_iDesigner.Visible	= false;
				this.m_iDesigner.Interactive = false;
				bReturn = this.buildUniverse();
				this.m_iDesigner.Interactive = true;
				this.m_iDesigner.Visible	= true;
			}
			else
				this.m_iDesigner.Visible	= bOldVisible;

			wizard.Dispose();

			#region update Project tree ******************************************
			// Clears the CWM tree and puts the action type back to UpdateProvider, whether the
			// wizard was cancelled or the build ran.
			this.m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
			this.m_iCWMBuilder.ActiveProperties.ActionType	= BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateProvider;
			#endregion ******************************************
			return bReturn;
		}

		/// <summary>
		/// Returns false for a null provider or one whose type is not Database; otherwise it runs
		/// the update wizard and the update with Designer hidden, as in UMBUIBuildUniverse.
		/// </summary>
		private bool UMBUIUpdateUniverse
			(
			BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
			BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider			provider
			)
		{
			bool bReturn = true;
			if(provider == null)
				return false;

			if(!this.assignUpdateProperties(provider))
				return false;

			this.m_iDesigner	= iDesigner;
			bool bOldVisible = this.m_iDesigner.Visible;
			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.UpdateUniverseWizard wizard = new 
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.UpdateUniverseWizard(
					this.m_iDesigner,
					this.m_iCWMBuilder
				);

			if(wizard.ShowDialog()!=System.Windows.Forms.DialogResult.Cancel)
			{
				if(this.Host!=null)
					this.Host.Parent.Refresh();
				this.m_iDesigner.Visible	= false;
				this.m_iDesigner.Interactive = false;
				bReturn = this.updateUniverse();
				this.m_iDesigner.Interactive = true;
				this.m_iDesigner.Visible	= true;
			}
			else
				this.m_iDesigner.Visible	= bOldVisible;

			wizard.Dispose();

			#region update Project tree ******************************************
			// Unlike the build path, the update path also empties the BO tree.
			this.m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
			this.m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
			this.m_iCWMBuilder.ActiveProperties.ActionType	= BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateProvider;
			#endregion ******************************************
							
			return bReturn;
		}
		#endregion *************

		#region core MA *************
		/// <summary>
		/// The action type is set before the wizard is created, so the wizard, which receives this
		/// plugin, sees BuildUniverse in the active properties.
		/// </summary>
		private bool COMBuildUniverse
			(
				BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
				System.IntPtr	hWndParent
			)
		{
			bool bReturn = true;
			this.m_iDesigner	= iDesigner;
			this.m_iCWMBuilder.ActiveProperties.ActionType = BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.BuildUniverse;

			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.COMBuildUniverseWizard wizard = new 
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.COMBuildUniverseWizard(this,hWndParent);

			// The wizard is shown modally over its own OwnerForm; any result other than Cancel
			// starts the build.
			if(wizard.ShowDialog(wizard.OwnerForm)!=System.Windows.Forms.DialogResult.Cancel)
				bReturn = this.buildUniverse();

			wizard.Dispose();

			#region update Project tree ******************************************
			this.m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
			#endregion *************

			return bReturn;
		}

		private bool COMUpdateUniverse
			(
				BusinessObjects.Bridges.Common.DesignerSdkWrapper.IDesignerSdkWrapper iDesigner,
				System.IntPtr	hWndParent
			)
		{
			bool bReturn = true;
			this.m_iDesigner	= iDesigner;
			// Setting UpdateUniverse before constructing the wizard mirrors COMBuildUniverse.
			this.m_iCWMBuilder.ActiveProperties.ActionType = BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateUniverse;

			BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.COMUpdateUniverseWizard wizard = new 
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.COMUpdateUniverseWizard(this,hWndParent);

			if(wizard.ShowDialog(wizard.OwnerForm)!=System.Windows.Forms.DialogResult.Cancel)
				bReturn = this.updateUniverse();

			wizard.Dispose();

			#region update Project tree ******************************************
			this.m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
			this.m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
			#endregion *************

			return bReturn;
		}
		#endregion ******************************************
		#region actions *************
		/// <summary>
		/// Asks the builder for the databases in the CWM file named by the active properties,
		/// stores their count, and writes them into tree. The wait cursor is set before the try
		/// block and reset on both the success path and the failure path.
		/// </summary>
		public bool getProviders
			(
			System.Xml.XmlDocument tree
			)
		{		
			// The wait cursor is reset on both the success path and the failure path. Exceptions
			// are logged and shown to the user and are not rethrown; false tells callers of the
			// failure.
			bool bRet = true;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			try
			{
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.DatabaseProviderCollection providerList =
					this.m_iCWMBuilder.getDatabaseList(
					this.m_iCWMBuilder.ActiveProperties.CWMFile
					);

				this.m_nProvidersCount = providerList.Count;

				this.createXmlDocument(
					tree,
					this.m_iCWMBuilder.ActiveProperties.CWMFile,
					providerList
					);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				BusinessObjects.Bridges.Common.Log.LogConsole.WriteMessage
					(
						e.Message,
						BusinessObjects.Bridges.Common.Log.MessageType.Failure,
						BusinessObjects.Bridges.Common.Log.Pane.Output
					);
				System.Windows.Forms.MessageBox.Show
					(
						e.Message,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error
					);
				bRet=false;
			}
			return bRet;
		}

		/// <summary>
		/// Runs the builder against m_iDesigner, which must already be set; exceptions are logged,
		/// shown and turned into false rather than rethrown.
		/// </summary>
		public bool buildUniverse
			(
			
			)
		{
			bool bRet = true;
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				this.m_iCWMBuilder.buildUniverse(this.m_iDesigner);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				BusinessObjects.Bridges.Common.Log.LogConsole.WriteMessage
					(
						e.Message,
						BusinessObjects.Bridges.Common.Log.MessageType.Failure,
						BusinessObjects.Bridges.Common.Log.Pane.Output
					);
				System.Windows.Forms.MessageBox.Show
					(
						e.Message,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error
					);
				bRet=false;
			}
			return bRet;
		}

		/// <summary>
		/// Same pattern as buildUniverse, calling the builder's update instead.
		/// </summary>
		public bool updateUniverse(
			)
		{
			bool bRet = true;
			try
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
				this.m_iCWMBuilder.updateUniverse(this.m_iDesigner);
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			catch(System.Exception e)
			{
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

				BusinessObjects.Bridges.Common.Log.LogConsole.WriteMessage
					(
						e.Message,
						BusinessObjects.Bridges.Common.Log.MessageType.Failure,
						BusinessObjects.Bridges.Common.Log.Pane.Output
					);
				System.Windows.Forms.MessageBox.Show
					(
						e.Message,
						System.Windows.Forms.Application.ProductName,
						System.Windows.Forms.MessageBoxButtons.OK,
						System.Windows.Forms.MessageBoxIcon.Error
					);
				bRet=false;
			}

			return bRet;
		}
		#endregion ******************************************
		#region UI ******************************************
		/// <summary>
		/// Images are added in a fixed order, xml.gif at index 0 and database.gif at index 1; red
		/// pixels are treated as transparent.
		/// </summary>
		private void createImageList()
		{
			this.m_ImageList.ImageSize = new System.Drawing.Size(16,16);
			this.m_ImageList.TransparentColor = System.Drawing.Color.Red;
			System.Reflection.Assembly myAssembly = this.GetType().Assembly;
			// GetType() gives the runtime type, so a subclass in another namespace would look up
			// resources under that namespace instead.
			string namespaceName = this.GetType().Namespace;
			
			System.IO.Stream myStream;
			// For this namespace the name resolves to
			// BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.Resources.xml.gif; a missing
			// resource returns null and the Bitmap constructor then throws, which the constructor
			// rethrows.
			myStream = myAssembly.GetManifestResourceStream(namespaceName+".Resources.xml.gif");
			this.m_ImageList.Images.Add(new System.Drawing.Bitmap(myStream));
			myStream = myAssembly.GetManifestResourceStream(namespaceName+".Resources.database.gif");
			this.m_ImageList.Images.Add(new System.Drawing.Bitmap(myStream));
		}

		private void createIcon()
		{
			System.Reflection.Assembly myAssembly = this.GetType().Assembly;
			
			string namespaceName = this.GetType().Namespace;
			
			System.IO.Stream myStream;
			// Loaded the same way as the images, so the same null-stream failure applies.
			myStream = myAssembly.GetManifestResourceStream(namespaceName+".Resources.bridge_owb_256windows.ico");
			this.m_Icon = new System.Drawing.Icon(myStream);
		}
		#endregion ******************************************

		#region Private ********* getProviders
		/// <summary>
		/// Produces Root, then one CWM_File element holding the file name, then one Database
		/// element per provider, created with nodeCWMFile as the parent; two databases give a
		/// CWM_File node with two Database children.
		/// </summary>
		private void createXmlDocument
			(
				System.Xml.XmlDocument tree,
				string szCWMFile,
				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.DatabaseProviderCollection provider_list
			)
		{
			#region wrapper ******************************************
			System.Xml.XmlNode Root	    = tree.CreateElement(tag_nodeRoot);
			// XmlDocument allows only one document element, so a tree that already has one makes
			// this call throw, and getProviders then reports the error and returns false.
			tree.AppendChild(Root);
			#endregion *************

			#region CWM_File ******************************************
			System.Xml.XmlElement nodeCWMFile =
			this.createElement(tree,Root,tag_nodeCWMFile,tag_nodeCWMFile,szCWMFile,0);
			#endregion *************

			#region Create a node for each document ******************************************

			foreach(BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.DatabaseProvider d in provider_list)
			{
				this.createElement(tree,nodeCWMFile,tag_nodeDatabase,d.Name,"",1);
			}
			#endregion *************
		}
		#endregion ******************************************

		/// <summary>
		/// Only a provider of type Database is accepted; it becomes the active database, with
		/// automatic saving on and replacement of an existing universe off. Any other type resets
		/// the action type to UpdateProvider and returns false.
		/// </summary>
		public bool assignBuildProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
		{
			if(provider == null)
				return false;
			switch(provider.Type)
			{
				case tag_nodeDatabase:
					this.m_iCWMBuilder.ActiveProperties.ActionType	= BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.BuildUniverse;
					this.m_iCWMBuilder.ActiveProperties.ActiveDatabase	= provider.Name;
					this.m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically	= true;
					this.m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse		= false;
					break;

				default:
					this.m_iCWMBuilder.ActiveProperties.ActionType	= BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateProvider;
					return false;
			}
			return true;
		}

		/// <summary>
		/// Like assignBuildProperties, but an existing universe is replaced, the reference file
		/// type is set to Exact, and the reference file is cleared.
		/// </summary>
		public bool assignUpdateProperties(BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.Provider provider)
		{
			if (provider == null)
				return false;
			switch(provider.Type)
			{
				case tag_nodeDatabase:
					this.m_iCWMBuilder.ActiveProperties.ActionType	= 				BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateUniverse;
					this.m_iCWMBuilder.ActiveProperties.ActiveDatabase	= provider.Name;
					this.m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically	= true;
					this.m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse	= true;
					this.m_iCWMBuilder.ActiveProperties.ReferenceFileType	=
						BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tReferenceFileType.Exact;
					this.m_iCWMBuilder.ActiveProperties.ReferenceFile	= "";
					break;

				default:
					this.m_iCWMBuilder.ActiveProperties.ActionType	= 					BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface.BuildProperties.tActionType.UpdateProvider;
					return false;
			}
			return true;
		}

		#region Private ********* assignConnection
		/// <summary>
		/// Succeeds only when Designer knows a connection by this name; its name and type then
		/// become the active connection. Callers must set m_iDesigner first.
		/// </summary>
		private bool assignConnection(
			string cnx
			)
		{
			bool bRet = true;

			BusinessObjects.Bridges.Common.DesignerSdkWrapper.Connection tgdc = 
				this.m_iDesigner.Connections[cnx];
			if (tgdc != null)
			{
                #region Connection **************************************
				this.m_iCWMBuilder.ActiveProperties.ActiveConnection = cnx;
				this.m_iCWMBuilder.ActiveProperties.ActiveConnectionType = 	tgdc.Type;
				#endregion **************************************
			}
			else
				bRet = false;

			return bRet;
		}
		#endregion **************************************
		#endregion ******************************************

		#region IBdgPlugin methods
		/// <summary>
		/// All setup happens in the constructor; this method does nothing.
		/// </summary>
		public void Initialize()
		{
		}
		/// <summary>
		/// Dispose
		/// </summary>
		public void Dispose()
		{
		}
		#endregion ******************************************
		#region Properties
		#region Bridges implementation
		#region Host ******************************************
		/// <summary>
		/// These explicit interface members forward to the base class, so values seen through
		/// IBdgPlugin are the base class's values.
		/// </summary>
		BusinessObjects.Bridges.PluginInterface.IBdgPluginHost BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Host
		{
			get{return base.Host;}
			set{base.Host = value;}
		}
		#endregion
		#region Version ******************************************
		string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Version
		{
			get{return base.Version;}
		}
		#endregion
		#region Name ******************************************
		string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Name
		{ 
			get{return base.Name;}
		}
		#endregion
		#region Description ******************************************
		string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Description
		{
			get{return base.Description;}
		}
		#endregion
		#region HelpFileName ******************************************
		string BusinessObjects.Bridges.PluginInterface.IBdgPlugin.HelpFileName
		{
			get{return base.HelpFileName;}
		}
		#endregion
		#region ImageList ******************************************
		System.Windows.Forms.ImageList BusinessObjects.Bridges.PluginInterface.IBdgPlugin.ImageList
		{			
			get{return base.ImageList;}
		}
		#endregion
		#region Icon ******************************************
		System.Drawing.Icon BusinessObjects.Bridges.PluginInterface.IBdgPlugin.Icon
		{
			get{return base.Icon;}
		}
		#endregion
		#region Nb Info provider ******************************************
		int BusinessObjects.Bridges.PluginInterface.IBdgPlugin.InfoProvidersCount
		{
			get{return base.InfoProvidersCount;}
		}
		#endregion ******************************************
		#region Plugin description ******************************************
		BusinessObjects.Bridges.PluginInterface.PluginDescription BusinessObjects.Bridges.PluginInterface.IBdgPlugin.PluginDescription
		{
			get{return base.PluginDescription;}
		}
		#endregion ******************************************
		#endregion Bridges implementation
		#endregion
	}
}
