/*
 * Asks for an existing .unv universe file and stores it, with the names derived from it, in the
 * builder's active properties. When shown, the page resets the path box unless a universe is
 * already stored, and points the open dialog at the designer's universe directory. Both Next and
 * Finish run saveData, which rejects an empty or missing path and clears the builder's CWM and BO
 * trees when the universe changes. It also sets the universe name and the default reference file
 * path. The Advanced button opens an options dialog seeded with the same reference file path.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Resources;

using BusinessObjects.Bridges;
using BusinessObjects.Bridges.Common.Tools;
using BusinessObjects.Bridges.Plugin;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB;
using BusinessObjects.Bridges.Plugin.Common;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using DSW = BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using Wizard = BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using OWB = BusinessObjects.Bridges.Plugin.CWM.Relational.OWB;


namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Summary description for UNVFileChooserPage.
	/// </summary>
	public class UNVFileChooserPage : BusinessObjects.Bridges.Plugin.Common.GUI.FileChooserWizard
	{
		#region Members
		
		private DSW.IDesignerSdkWrapper m_iDesignerWrapper;
		private UniverseBuilder m_iCWMBuilder;
		private BusinessObjects.Bridges.PluginInterface.tModePluginBuilder m_tModePluginBuilder;
		private System.Windows.Forms.Button m_bAdvanced;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		#endregion


		#region Constructor and Destructor

		public UNVFileChooserPage(DSW.IDesignerSdkWrapper iDesignerWrapper, UniverseBuilder iCWMBuilder,
			BusinessObjects.Bridges.PluginInterface.tModePluginBuilder mode)
		{
			// Runs before the mode switch so the title label exists when builder mode replaces the
			// designer text with ID_UFCP_TITLELABEL_COM.
			InitializeComponent();

			m_iDesignerWrapper = iDesignerWrapper;
			m_iCWMBuilder = iCWMBuilder;
			m_tModePluginBuilder = mode;
			switch (mode)
			{
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.ModeBuilder:
                    m_titleLabel.Text = ResourceMgr.ID_UFCP_TITLELABEL_COM;
					break;
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.ModeModifier:
					break;
				case BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.ModeReader:
					break;
			}
		}
		#endregion

		#region Component Designer generated code
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UNVFileChooserPage));
			this.m_bAdvanced = new System.Windows.Forms.Button();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_gbFile.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_tbFileChooser
			// 
			this.m_tbFileChooser.Name = "m_tbFileChooser";
			// 
			// m_openFileDialog
			// 
			this.m_openFileDialog.Filter = "BusinessObjects universes|*.unv";
			// 
			// m_lbFileChooser
			// 
			this.m_lbFileChooser.Name = "m_lbFileChooser";
			this.m_lbFileChooser.Text = "Choose your universe :";
			this.m_textLocalizer.SetTextID(this.m_lbFileChooser, "ID_UFCP_LB_UNV");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			// 
			// m_gbFile
			// 
			this.m_gbFile.Name = "m_gbFile";
			this.m_gbFile.Size = new System.Drawing.Size(480, 64);
			this.m_gbFile.Text = "Universe File";
			this.m_textLocalizer.SetTextID(this.m_gbFile, "ID_UFCP_GB_UNV");
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 1/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UFCP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Select a universe, then click Finish.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UFCP_SUBTITLELABEL");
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
			// m_bAdvanced
			// 
			this.m_bAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bAdvanced.Location = new System.Drawing.Point(368, 144);
			this.m_bAdvanced.Name = "m_bAdvanced";
			this.m_bAdvanced.Size = new System.Drawing.Size(115, 23);
			this.m_bAdvanced.TabIndex = 8;
			this.m_bAdvanced.Text = "Advanced...";
			this.m_textLocalizer.SetTextID(this.m_bAdvanced, "ID_UFCP_BT_OPTIONS");
			this.m_bAdvanced.Click += new System.EventHandler(this.m_bAdvanced_Click);
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UNVFileChooserPage
			// 
			this.Controls.Add(this.m_bAdvanced);
			this.Name = "UNVFileChooserPage";
			this.Controls.SetChildIndex(this.m_gbFile, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.Controls.SetChildIndex(this.m_bAdvanced, 0);
			this.m_gbFile.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region OnWizard Methods

		protected override bool OnSetActive()
		{
			if(base.OnSetActive() == false)
			{
				return false;
			}
			this.Wizard.SetWizardButtons(BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.WizardButtonNext
				| BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.WizardButtonBack);
			this.initData();
			return true;
		}

		/// <summary>
		/// Finish and Next apply the same validation; only the return type differs.
		/// </summary>
		protected override bool OnWizardFinish()
		{
			if(this.saveData() == false)
			{
				return false;
			}
			return true;
		}

		protected override string OnWizardNext()
		{
			if(this.saveData() == false)
			{
				return null;
			}
			return "";
		}

		#endregion


		#region Private Methods

		private void initData()
		{
			Cursor.Current = Cursors.WaitCursor;
			// In modifier mode the path box is never reset. In the other modes it is cleared only
			// when no universe file is stored, and otherwise its current text is kept.
			if (m_tModePluginBuilder != BusinessObjects.Bridges.PluginInterface.tModePluginBuilder.ModeModifier)
			{
				if(m_iCWMBuilder.ActiveProperties.UniverseFile.Length == 0)
				{
					m_tbFileChooser.Text = "";
				}
			}
			// Clearing FileName means the browse dialog opens with no name already filled in.
			m_openFileDialog.FileName = "";
			m_openFileDialog.InitialDirectory 
				= m_iDesignerWrapper.GetInstallDirectory(DSW.DsDirectoryID.UNV);
			Cursor.Current = Cursors.Default;
		}

		protected bool saveData()
		{
			bool result = true; 

			// Each failure shows a message and returns focus to the path box so the user can
			// correct it.
			if(m_tbFileChooser.Text.Length == 0)
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_UFCP_UNV_SELECT,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				m_tbFileChooser.Focus();
				result = false;
			}
			else if(!File.Exists(m_tbFileChooser.Text))
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_UFCP_UNV_UNV_NOT_EXIST,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				m_tbFileChooser.Focus();
				result = false;
			}
			else 
			{
				// Picking a different universe empties both trees. Picking the same path again
				// keeps them.
				if (!m_tbFileChooser.Text.Equals(m_iCWMBuilder.ActiveProperties.UniverseFile))
				{
					m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
					m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
				}
				m_iCWMBuilder.ActiveProperties.UniverseFile = m_tbFileChooser.Text;
				m_iCWMBuilder.ActiveProperties.UniverseName = m_tbFileChooser.Text.Replace("/","\\").Substring(m_tbFileChooser.Text.Replace("/","\\").LastIndexOf("\\") +1).Replace(".unv","");
				// Example: ReferenceFilesPath "D:\ref", ActiveDatabase "ORA" and name "sales" give
				// "D:\ref\ORA_sales.xml".
				string szFileName = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath
					+ "\\" + m_iCWMBuilder.ActiveProperties.ActiveDatabase + "_"+ m_iCWMBuilder.ActiveProperties.UniverseName + ".xml";

				// Only the default reference file type is overwritten; any other type keeps its
				// stored reference file.
				if (m_iCWMBuilder.ActiveProperties.ReferenceFileType == BuildProperties.tReferenceFileType.ReferenceFileDefault)
				{
					m_iCWMBuilder.ActiveProperties.ReferenceFile = szFileName;
				}

			}

			return result;
		}

		#endregion

		#region OnClick Methods

		private void m_bAdvanced_Click(object sender, System.EventArgs e)
		{
			OptionsForm dialog = new OptionsForm(this.m_iCWMBuilder);
			// Uses the same name derivation as saveData but stores nothing. A path that does not
			// exist gives the dialog an empty default.
			if(File.Exists(m_tbFileChooser.Text))
			{
				string szUnvName = m_tbFileChooser.Text.Replace("/","\\").Substring(m_tbFileChooser.Text.Replace("/","\\").LastIndexOf("\\") +1).Replace(".unv","");
				string szFileName = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath
					+ "\\" + m_iCWMBuilder.ActiveProperties.ActiveDatabase + "_"+ szUnvName + ".xml";
				dialog.updateDefaultReferenceFile(szFileName);
			}
			else
			{
				dialog.updateDefaultReferenceFile("");
			}


			// The reference file can be edited and the update options are disabled. The dialog is
			// disposed once its modal display closes.
			dialog.enableReferenceFile(true);
			dialog.enableUpdateOptions(false);
			dialog.ShowDialog(this);
			dialog.Dispose();
		}

		#endregion
	}
}
