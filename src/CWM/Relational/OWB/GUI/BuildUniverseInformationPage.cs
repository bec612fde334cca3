using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.PluginInterface;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Wizard page where the user names the new universe, picks one of the designer's connections
	/// and says whether the universe is saved, and an existing file replaced, once it is built.
	/// </summary>
	public class BuildUniverseInformationPage : InteriorWizardPage
	{
		#region Members

		private UniverseBuilder m_iCWMBuilder;
		private IDesignerSdkWrapper m_iDesignerWrapper;

		private System.Windows.Forms.Label m_lbUniverseName;
		private System.Windows.Forms.TextBox m_tbUniverseName;
		private System.Windows.Forms.Label m_lbConnection;
		private System.Windows.Forms.ComboBox m_cbConnection;
		private System.Windows.Forms.CheckBox m_cbSaveUniverse;
		private System.Windows.Forms.CheckBox m_cbReplaceUniverse;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// The COM build has two more steps before this page than the stand-alone build, so only
		/// typeCOM changes the title; it is set after InitializeComponent, where the localizer has
		/// already applied the designer title.
		/// </summary>
		public BuildUniverseInformationPage(UniverseBuilder iCWMBuilder, IDesignerSdkWrapper iDesignerWrapper, tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;
			m_iDesignerWrapper = iDesignerWrapper;

			InitializeComponent();

			#region switch mode
			switch(mode)
			{
				case tModePluginBuilder.typeGUI:
					break;
				case tModePluginBuilder.typeCOM:
					m_titleLabel.Text = ResourceMgr.ID_BUIP_TITLELABEL_COM;
					break;
				case tModePluginBuilder.typeWS:
					break;
				default:
					break;
			}
			#endregion
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_lbUniverseName = new System.Windows.Forms.Label();
			this.m_tbUniverseName = new System.Windows.Forms.TextBox();
			this.m_lbConnection = new System.Windows.Forms.Label();
			this.m_cbConnection = new System.Windows.Forms.ComboBox();
			this.m_cbSaveUniverse = new System.Windows.Forms.CheckBox();
			this.m_cbReplaceUniverse = new System.Windows.Forms.CheckBox();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe creation - Step 2/3";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUIP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Enter the universe name, choose its connection, then click Next.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BUIP_SUBTITLELABEL");
			// 
			// m_headerPanel
			// 
			this.m_headerPanel.Name = "m_headerPanel";
			// 
			// m_headerPicture
			// 
			this.m_headerPicture.Name = "m_headerPicture";
			// 
			// m_headerSeparator
			// 
			this.m_headerSeparator.Name = "m_headerSeparator";
			// 
			// m_lbUniverseName
			// 
			this.m_lbUniverseName.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_lbUniverseName.Location = new System.Drawing.Point(16, 84);
			this.m_lbUniverseName.Name = "m_lbUniverseName";
			this.m_lbUniverseName.Size = new System.Drawing.Size(120, 20);
			this.m_lbUniverseName.TabIndex = 5;
			this.m_lbUniverseName.Text = "Universe name :";
			this.m_textLocalizer.SetTextID(this.m_lbUniverseName, "ID_BUIP_LB_UNV_NAME");
			// 
			// m_tbUniverseName
			// 
			this.m_tbUniverseName.Location = new System.Drawing.Point(144, 82);
			this.m_tbUniverseName.Name = "m_tbUniverseName";
			this.m_tbUniverseName.Size = new System.Drawing.Size(336, 20);
			this.m_tbUniverseName.TabIndex = 6;
			// 
			// m_lbConnection
			// 
			this.m_lbConnection.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_lbConnection.Location = new System.Drawing.Point(16, 120);
			this.m_lbConnection.Name = "m_lbConnection";
			this.m_lbConnection.Size = new System.Drawing.Size(120, 20);
			this.m_lbConnection.TabIndex = 7;
			this.m_lbConnection.Text = "Connection :";
			this.m_textLocalizer.SetTextID(this.m_lbConnection, "ID_BUIP_LB_CONNECTION");
			// 
			// m_cbConnection
			// 
			this.m_cbConnection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_cbConnection.Location = new System.Drawing.Point(144, 118);
			this.m_cbConnection.Name = "m_cbConnection";
			this.m_cbConnection.Size = new System.Drawing.Size(336, 21);
			this.m_cbConnection.TabIndex = 8;
			// 
			// m_cbSaveUniverse
			// 
			this.m_cbSaveUniverse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbSaveUniverse.Location = new System.Drawing.Point(16, 160);
			this.m_cbSaveUniverse.Name = "m_cbSaveUniverse";
			this.m_cbSaveUniverse.Size = new System.Drawing.Size(464, 24);
			this.m_cbSaveUniverse.TabIndex = 9;
			this.m_cbSaveUniverse.Text = "Save universe automatically";
			this.m_textLocalizer.SetTextID(this.m_cbSaveUniverse, "ID_BUIP_CB_SAVE_UNV");
			// 
			// m_cbReplaceUniverse
			// 
			this.m_cbReplaceUniverse.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_cbReplaceUniverse.Location = new System.Drawing.Point(16, 192);
			this.m_cbReplaceUniverse.Name = "m_cbReplaceUniverse";
			this.m_cbReplaceUniverse.Size = new System.Drawing.Size(464, 24);
			this.m_cbReplaceUniverse.TabIndex = 10;
			this.m_cbReplaceUniverse.Text = "Replace existing universe";
			this.m_textLocalizer.SetTextID(this.m_cbReplaceUniverse, "ID_BUIP_CB_REPLACE_UNV");
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// BuildUniverseInformationPage
			// 
			this.Controls.Add(this.m_lbUniverseName);
			this.Controls.Add(this.m_tbUniverseName);
			this.Controls.Add(this.m_lbConnection);
			this.Controls.Add(this.m_cbConnection);
			this.Controls.Add(this.m_cbSaveUniverse);
			this.Controls.Add(this.m_cbReplaceUniverse);
			this.Name = "BuildUniverseInformationPage";
			this.Controls.SetChildIndex(this.m_cbReplaceUniverse, 0);
			this.Controls.SetChildIndex(this.m_cbSaveUniverse, 0);
			this.Controls.SetChildIndex(this.m_cbConnection, 0);
			this.Controls.SetChildIndex(this.m_lbConnection, 0);
			this.Controls.SetChildIndex(this.m_tbUniverseName, 0);
			this.Controls.SetChildIndex(this.m_lbUniverseName, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region OnWizard Methods

		/// <summary>
		/// The fields are read again from the build properties each time the page shows, and the
		/// connection list is refilled from the designer, so a connection added meanwhile appears.
		/// </summary>
		protected override bool OnSetActive()
		{
			// call the base class
			if(!base.OnSetActive()) 
				return false;

			// set the wizard buttons
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);

			initData();

			return true;
		}

		protected override string OnWizardNext()
		{
			if(!saveData())
				return null;

			return "";
		}

		#endregion

		#region Private Methods

		private void initData()
		{
			m_tbUniverseName.Text = m_iCWMBuilder.ActiveProperties.UniverseName;

			m_cbConnection.Items.Clear();
			if(m_iDesignerWrapper != null && m_iDesignerWrapper.Connections != null)
			{
				foreach(Connection cnx in m_iDesignerWrapper.Connections)
				{
					m_cbConnection.Items.Add(cnx.Name);
				}
			}
			// Nothing is selected when the stored connection is not one of the designer's, so the
			// user has to choose one before going on.
			m_cbConnection.SelectedIndex = m_cbConnection.Items.IndexOf(m_iCWMBuilder.ActiveProperties.ActiveConnection);

			m_cbSaveUniverse.Checked = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;
			m_cbReplaceUniverse.Checked = m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse;
		}

		/// <summary>
		/// Nothing is stored unless both the name and the connection pass; each failure warns and
		/// puts the focus on the field at fault.
		/// </summary>
		private bool saveData()
		{
			string szUniverseName = m_tbUniverseName.Text.Trim();
			if(szUniverseName.Length == 0)
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_BUIP_UNV_NAME,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				m_tbUniverseName.Focus();
				return false;
			}

			Connection connection = null;
			if(m_cbConnection.SelectedIndex >= 0 && m_iDesignerWrapper != null)
			{
				connection = m_iDesignerWrapper.Connections[(string)m_cbConnection.SelectedItem];
			}
			if(connection == null)
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_BUIP_CONNECTION,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				m_cbConnection.Focus();
				return false;
			}

			m_iCWMBuilder.ActiveProperties.UniverseName = szUniverseName;
			m_iCWMBuilder.ActiveProperties.ActiveConnection = connection.Name;
			m_iCWMBuilder.ActiveProperties.ActiveConnectionType = connection.Type;
			m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically = m_cbSaveUniverse.Checked;
			m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse = m_cbReplaceUniverse.Checked;
			return true;
		}

		#endregion
	}
}
