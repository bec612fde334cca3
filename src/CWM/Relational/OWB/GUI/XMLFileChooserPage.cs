/*
 * Lets the user pick an XML source file in a wizard and records its path in the builder's active
 * properties. The constructor stores the builder and mode, and in ADD mode sets the title from the
 * action type. When the page is shown, OnSetActive picks the buttons for the mode and initData
 * points the open dialog at the configured source folder. Finish and Next both go through
 * saveData. It rejects an empty or missing path and stores the new one. If the path changed, it
 * first clears the database, universe and reference fields and both tree data objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	public class XMLFileChooserPage : FileChooserWizard
	{
		private UniverseBuilder m_iCWMBuilder;
		/// <summary>
		/// Stays 0 until the constructor sets it, and OnSetActive reads it to choose the buttons.
		/// </summary>
		private tModePluginBuilder m_tModePluginBuilder = 0;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public XMLFileChooserPage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			m_iCWMBuilder = iCWMBuilder;
			m_tModePluginBuilder = mode;
			// Only ADD changes the title, and only for CREATE or UPDATE. Any other mode or action
			// type keeps the localized designer title.
			switch (mode)
			{
				case tModePluginBuilder.ADD :
					if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.CREATE)) 
					{
						m_titleLabel.Text = ResourceMgr.ID_XMLFCP_UNV_CREATE;
					} 
					else if (m_iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.UPDATE))
					{
						m_titleLabel.Text = ResourceMgr.ID_XMLFCP_UNV_UPDATE;
					}
					break;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(XMLFileChooserPage));
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			// 
			// m_tbFileChooser
			// 
			this.m_tbFileChooser.Name = "m_tbFileChooser";
			// 
			// m_openFileDialog
			// 
			this.m_openFileDialog.Filter = "*.xml|*.xml";
			// 
			// m_lbFileChooser
			// 
			this.m_lbFileChooser.Name = "m_lbFileChooser";
			this.m_textLocalizer.SetTextID(this.m_lbFileChooser, "ID_XMLFCP_LB_FILE");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			// 
			// m_gbFile
			// 
			this.m_gbFile.Name = "m_gbFile";
			this.m_gbFile.Text = "XML File";
			this.m_textLocalizer.SetTextID(this.m_gbFile, "ID_XMLFCP_GB_FILE");
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Oracle Warehouse Builder  Connection Wizard";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_XMLFCP_TITLE");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Select a Xml source file, then click Finish.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_XMLFCP_SUBTITLE");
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
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// XMLFileChooserPage
			// 
			this.Name = "XMLFileChooserPage";
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();

		}
		#endregion
		
		protected override bool OnSetActive()
		{
			// If the base refuses activation, the buttons and the dialog folder are left as they
			// were.
			if (!base.OnSetActive())
				return false;

			switch(m_tModePluginBuilder)
			{
				// No mode shows a Next button. ADD has no Back, while GET, GET_OBJECTS and every
				// other mode get Back and Finish.
				case tModePluginBuilder.ADD :
					Wizard.SetWizardButtons(WizardButton.Finish | WizardButton.Cancel);
					break;
				case tModePluginBuilder.GET :
				case tModePluginBuilder.GET_OBJECTS :
					Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
					break;
				default:
					Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);
					break;
			}
			initData();
			return true;
		}
		
		protected override bool OnWizardFinish() 
		{
			if (!saveData())
				return false;

			return true;
		}
		
		/// <summary>
		/// Returns null when saveData fails and an empty string when it succeeds.
		/// </summary>
		protected override String OnWizardNext() 
		{
			if (!saveData())
				return null;

			return "";
		}

		private void initData()
		{
			Cursor.Current = Cursors.WaitCursor;
			// Clearing FileName means the dialog never preselects the last file each time the page
			// is shown.
			this.m_openFileDialog.FileName = "";
			this.m_openFileDialog.InitialDirectory = m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath;
			Cursor.Current = Cursors.Default;
		}
		
		protected bool saveData()
		{
			bool result = true;

			// The empty check comes first, so File.Exists is reached only for non-empty text. Each
			// failure shows a warning and puts focus back in the text box.
			if (m_tbFileChooser.Text.Length == 0)
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_XMLFCP_SELECT,
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				m_tbFileChooser.Focus();
				result = false;
			}
			else if (!File.Exists(m_tbFileChooser.Text))
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_XMLFCP_FILE_NOT_EXIST,
					Application.ProductName, 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				m_tbFileChooser.Focus();
				result = false;
			}
			else
			{
				// This is an exact, case-sensitive comparison. A different spelling of the same
				// path therefore counts as a change and still wipes the database, universe,
				// reference fields and both trees.
				if (!m_tbFileChooser.Text.Equals (m_iCWMBuilder.ActiveProperties.CWMFile))
				{
					// Init the universe properties if the file has been changed
					m_iCWMBuilder.ActiveProperties.ActiveDatabase = "";
					m_iCWMBuilder.ActiveProperties.UniverseFile = "";
					m_iCWMBuilder.ActiveProperties.UniverseName = "";
					m_iCWMBuilder.ActiveProperties.ReferenceFile = "";

					m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
					m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
				}

				// The path is written even when it is unchanged.
				m_iCWMBuilder.ActiveProperties.CWMFile =m_tbFileChooser.Text;
			}
			return result;
		}
	}
}
