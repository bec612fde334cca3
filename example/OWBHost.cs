// Stand-in for the host program that loads the plug-in: the host's part and no more. It makes the
// designer stand-in on a universe folder with the connections given on the command line, creates
// the plug-in through IBdgPlugin and offers its jobs as buttons.
//   OWBHost.exe <universe folder> <connection>[:<type>]...
using System;
using System.Windows.Forms;
using System.Xml;

using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;

namespace OWBHost
{
	/// <summary>
	/// Main window of the host stand-in.
	/// </summary>
	public class HostForm : Form, IBdgPluginHost
	{
		/// <summary>
		/// Runs the plug-in inside a window. The constructor creates the plug-in, registers this
		/// form as its host and initializes it, then takes its image list and icon. Each button
		/// calls one plug-in job: building or updating in UI mode with the providers selected in
		/// the list, or in builder mode with no provider. Every result goes to the status line
		/// through showStatus. Add connection fills the provider list from the first command-line
		/// connection, and Options shows the plug-in's pane in a dialog that closes on OK only when
		/// the pane accepts.
		/// </summary>
		private IBdgPlugin m_iPlugin;
		private IDesignerSdkWrapper m_iDesigner;
		private string m_szConnection;

		private ProviderListControl m_providerList;
		private Button m_bAddConnection;
		private Button m_bBuildUniverse;
		private Button m_bUpdateUniverse;
		private Button m_bCOMBuild;
		private Button m_bCOMUpdate;
		private Button m_bOptions;
		private Label m_lbStatus;
		private PropertyPane m_OptionsPane;

		public HostForm(IDesignerSdkWrapper iDesigner, string szConnection)
		{
			InitializeComponent();

			m_iDesigner = iDesigner;
			m_szConnection = szConnection;
			m_iPlugin = new BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.PluginImplementation();
			// Host is assigned before Initialize, so it is already in place when Initialize runs.
			m_iPlugin.Host = this;
			m_iPlugin.Initialize();
			m_providerList.ImgList = m_iPlugin.ImageList;
			this.Icon = m_iPlugin.Icon;
			showStatus("Ready");
		}

		Control IBdgPluginHost.Parent
		{
			get { return this; }
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.m_providerList = new ProviderListControl();
			this.m_bAddConnection = new Button();
			this.m_bBuildUniverse = new Button();
			this.m_bUpdateUniverse = new Button();
			this.m_bCOMBuild = new Button();
			this.m_bCOMUpdate = new Button();
			this.m_bOptions = new Button();
			this.m_lbStatus = new Label();
			this.SuspendLayout();
			// 
			// m_providerList
			// 
			this.m_providerList.Location = new System.Drawing.Point(8, 8);
			this.m_providerList.Name = "m_providerList";
			this.m_providerList.Size = new System.Drawing.Size(360, 280);
			// 
			// m_bAddConnection
			// 
			this.m_bAddConnection.Location = new System.Drawing.Point(376, 8);
			this.m_bAddConnection.Name = "m_bAddConnection";
			this.m_bAddConnection.Size = new System.Drawing.Size(150, 24);
			this.m_bAddConnection.Text = "Add connection...";
			this.m_bAddConnection.Click += new EventHandler(this.m_bAddConnection_Click);
			// 
			// m_bBuildUniverse
			// 
			this.m_bBuildUniverse.Location = new System.Drawing.Point(376, 40);
			this.m_bBuildUniverse.Name = "m_bBuildUniverse";
			this.m_bBuildUniverse.Size = new System.Drawing.Size(150, 24);
			this.m_bBuildUniverse.Text = "Build universe...";
			this.m_bBuildUniverse.Click += new EventHandler(this.m_bBuildUniverse_Click);
			// 
			// m_bUpdateUniverse
			// 
			this.m_bUpdateUniverse.Location = new System.Drawing.Point(376, 72);
			this.m_bUpdateUniverse.Name = "m_bUpdateUniverse";
			this.m_bUpdateUniverse.Size = new System.Drawing.Size(150, 24);
			this.m_bUpdateUniverse.Text = "Update universe...";
			this.m_bUpdateUniverse.Click += new EventHandler(this.m_bUpdateUniverse_Click);
			// 
			// m_bCOMBuild
			// 
			this.m_bCOMBuild.Location = new System.Drawing.Point(376, 112);
			this.m_bCOMBuild.Name = "m_bCOMBuild";
			this.m_bCOMBuild.Size = new System.Drawing.Size(150, 24);
			this.m_bCOMBuild.Text = "Build (builder mode)...";
			this.m_bCOMBuild.Click += new EventHandler(this.m_bCOMBuild_Click);
			// 
			// m_bCOMUpdate
			// 
			this.m_bCOMUpdate.Location = new System.Drawing.Point(376, 144);
			this.m_bCOMUpdate.Name = "m_bCOMUpdate";
			this.m_bCOMUpdate.Size = new System.Drawing.Size(150, 24);
			this.m_bCOMUpdate.Text = "Update (builder mode)...";
			this.m_bCOMUpdate.Click += new EventHandler(this.m_bCOMUpdate_Click);
			// 
			// m_bOptions
			// 
			this.m_bOptions.Location = new System.Drawing.Point(376, 184);
			this.m_bOptions.Name = "m_bOptions";
			this.m_bOptions.Size = new System.Drawing.Size(150, 24);
			this.m_bOptions.Text = "Options...";
			this.m_bOptions.Click += new EventHandler(this.m_bOptions_Click);
			// 
			// m_lbStatus
			// 
			this.m_lbStatus.BorderStyle = BorderStyle.Fixed3D;
			this.m_lbStatus.Location = new System.Drawing.Point(8, 296);
			this.m_lbStatus.Name = "m_lbStatus";
			this.m_lbStatus.Size = new System.Drawing.Size(518, 20);
			// 
			// HostForm
			// 
			this.ClientSize = new System.Drawing.Size(534, 324);
			this.Controls.Add(this.m_providerList);
			this.Controls.Add(this.m_bAddConnection);
			this.Controls.Add(this.m_bBuildUniverse);
			this.Controls.Add(this.m_bUpdateUniverse);
			this.Controls.Add(this.m_bCOMBuild);
			this.Controls.Add(this.m_bCOMUpdate);
			this.Controls.Add(this.m_bOptions);
			this.Controls.Add(this.m_lbStatus);
			this.Name = "HostForm";
			this.Text = "Plug-in host";
			this.ResumeLayout(false);
		}
		#endregion

		private void showStatus(string szResult)
		{
			// The plug-in's name, version and provider count are read again on every call, giving
			// for example "<name> <version> - 2 database(s) - Add connection: True".
			m_lbStatus.Text = string.Format("{0} {1} - {2} database(s) - {3}",
				m_iPlugin.Name, m_iPlugin.Version, m_iPlugin.InfoProvidersCount, szResult);
		}

		private void m_bAddConnection_Click(object sender, EventArgs e)
		{
			XmlDocument doc = new XmlDocument();
			// The provider list is refreshed only when GetProviders succeeds; on failure it keeps
			// what it showed before.
			bool bResult = m_iPlugin.GetProviders(m_iDesigner, "DesignerConnection=" + m_szConnection, doc);
			if (bResult)
			{
				m_providerList.XmlDoc = doc;
				m_providerList.FillTreeView();
			}
			showStatus("Add connection: " + bResult);
		}

		private void m_bBuildUniverse_Click(object sender, EventArgs e)
		{
			showStatus("Build universe: " + m_iPlugin.BuildUniverse(tModePluginBuilder.UMB_UI, m_iDesigner, this.Handle, m_providerList.SelectedProviders));
		}

		private void m_bUpdateUniverse_Click(object sender, EventArgs e)
		{
			ProviderCollection providers = m_providerList.SelectedProviders;
			// Update works on a single provider: the first one selected, or null when nothing is
			// selected.
			Provider provider = providers != null && providers.Count > 0 ? providers[0] : null;
			showStatus("Update universe: " + m_iPlugin.UpdateUniverse(tModePluginBuilder.UMB_UI, m_iDesigner, this.Handle, provider));
		}

		private void m_bCOMBuild_Click(object sender, EventArgs e)
		{
			showStatus("Build (builder mode): " + m_iPlugin.BuildUniverse(tModePluginBuilder.COMBuilder, m_iDesigner, this.Handle, null));
		}

		private void m_bCOMUpdate_Click(object sender, EventArgs e)
		{
			showStatus("Update (builder mode): " + m_iPlugin.UpdateUniverse(tModePluginBuilder.COMBuilder, m_iDesigner, this.Handle, null));
		}

		private void m_bOptions_Click(object sender, EventArgs e)
		{
			m_OptionsPane = m_iPlugin.OptionsPropertyPage;
			Form dialog = new Form();
			Button bOK = new Button();
			bOK.Text = "OK";
			// OK sits 8 px below the pane and 80 px left of its right edge, and the dialog is made
			// 40 px taller than the pane to fit it.
			bOK.Location = new System.Drawing.Point(m_OptionsPane.Width - 80, m_OptionsPane.Height + 8);
			bOK.Click += new EventHandler(this.m_bOptionsOK_Click);
			dialog.Text = "Options";
			dialog.ClientSize = new System.Drawing.Size(m_OptionsPane.Width, m_OptionsPane.Height + 40);
			dialog.Controls.Add(m_OptionsPane);
			dialog.Controls.Add(bOK);
			// The result is OK only when m_bOptionsOK_Click sets it; closing the window gives
			// Cancel.
			showStatus("Options: " + dialog.ShowDialog(this));
			dialog.Dispose();
		}

		private void m_bOptionsOK_Click(object sender, EventArgs e)
		{
			// When OnApply refuses, DialogResult is left unset, so the modal dialog stays open.
			if (m_OptionsPane.OnApply())
				((Button)sender).FindForm().DialogResult = DialogResult.OK;
		}

		[STAThread]
		static void Main(string[] args)
		{
			// At least a universe folder and one connection are required.
			if (args.Length < 2)
			{
				Console.Error.WriteLine("usage: OWBHost.exe <universe folder> <connection>[:<type>]...");
				return;
			}
			DesignerSdkWrapper designer = new DesignerSdkWrapper(args[0]);
			for (int i = 1; i < args.Length; i++)
			{
				// Each argument is name or name:type. The type is parsed case-insensitively and
				// defaults to Shared; an unknown type name makes Enum.Parse throw.
				string[] parts = args[i].Split(':');
				designer.Connections.Add(parts[0], parts.Length > 1
					? (DsConnectionType)Enum.Parse(typeof(DsConnectionType), parts[1], true)
					: DsConnectionType.Shared);
			}
			Application.EnableVisualStyles();
			// The form gets only the first connection's name, with any type suffix removed.
			Application.Run(new HostForm(designer, args[1].Split(':')[0]));
		}
	}
}
