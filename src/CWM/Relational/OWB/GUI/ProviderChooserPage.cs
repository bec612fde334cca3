/*
 * Shows the database providers offered by the plugin as a tree and records the one the user picks
 * on the builder's active properties. The constructor takes the builder and designer wrapper from
 * the plugin and, in builder mode, picks the title from the action type. Each time the page is
 * shown, InitData rebuilds the tree only when none is loaded yet or the CWM file has changed since
 * the last load, which m_szProviderFile tracks. On Next, SaveData checks the selection and hands a
 * single provider to the plugin's build or update assignment, and OnWizardNext returns null
 * instead of an empty string when that fails.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using BusinessObjects.Bridges;
using BusinessObjects.Bridges.Common.Tools;
using BusinessObjects.Bridges.Plugin;
using BusinessObjects.Bridges.Plugin.CWM;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.ProviderList;
using DSW = BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using System.Xml;
using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Summary description for ProviderChooserPage.
	/// </summary>
	public class ProviderChooserPage : BusinessObjects.Bridges.Common.Windows.Forms.Wizard.InteriorWizardPage
	{
		#region Members

		private  tModePluginBuilder m_tModePluginBuilder;
		private UniverseBuilder m_iCWMBuilder;
		/// <summary>
		/// CWM file path the provider tree was last loaded from, compared in InitData against the
		/// current ActiveProperties.CWMFile.
		/// </summary>
		private String m_szProviderFile;
		private DSW.IDesignerSdkWrapper m_iDesignerWrapper;
		private PluginImplementation m_iPlugin;
		private BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderListControl m_ProviderListControl;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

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
			this.m_ProviderListControl = new BusinessObjects.Bridges.Common.Windows.Forms.ProviderList.ProviderListControl();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe creation - Step";
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose database to build universe and then click Next to continue.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_PCP_SUBTITLE");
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
			// m_ProviderListControl
			// 
			this.m_ProviderListControl.Location = new System.Drawing.Point(8, 64);
			this.m_ProviderListControl.Name = "m_ProviderListControl";
			this.m_ProviderListControl.Size = new System.Drawing.Size(480, 240);
			this.m_ProviderListControl.TabIndex = 5;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// ProviderChooserPage
			// 
			this.Controls.Add(this.m_ProviderListControl);
			this.Name = "ProviderChooserPage";
			this.Controls.SetChildIndex(this.m_ProviderListControl, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Constructor and Destructor

		public ProviderChooserPage(PluginImplementation iPlugin, tModePluginBuilder mode)
		{
			m_iPlugin = iPlugin;
			m_iCWMBuilder = iPlugin.Builder;
			m_iDesignerWrapper = iPlugin.Designer;
			// The empty path, together with the null XmlDoc set at the end of the constructor,
			// makes the first InitData call load the providers.
			m_szProviderFile = "";
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			m_tModePluginBuilder = mode;
			// Only builder mode with a create or update action replaces the title; every other
			// case keeps the designer text.
			switch (mode)
			{
				case tModePluginBuilder.ModeBuilder:
					if (m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.actCreateUniv)
					{
                        m_titleLabel.Text = ResourceMgr.ID_PCP_TITLE_CREATE;
                    }
					else if (m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.actUpdateUniv)
					{
                        m_titleLabel.Text = ResourceMgr.ID_PCP_TITLE_UPDATE;

					}
					break;
				case tModePluginBuilder.ModeModifier:
					break;
				case tModePluginBuilder.ModeReader:
					break;
			}     
            m_ProviderListControl.ImgList = iPlugin.ImageList;

            m_ProviderListControl.XmlDoc = null;
		}

		#endregion

		#region OnWizard Methods

		protected override bool OnSetActive()
		{
			if(base.OnSetActive()==false)
			{
				return false;
			}
			// Next and Back are enabled each time the page becomes active, and then the provider
			// list is refreshed if needed.
			this.Wizard.SetWizardButtons(BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.WizardButtonNext | BusinessObjects.Bridges.Common.Windows.Forms.Wizard.WizardButton.WizardButtonBack );
			this.InitData();
			return true;
		}

		protected override string OnWizardNext()
		{
			if(this.SaveData()==false)
			{
				return null;
			}
			return "";
		}


		#endregion

		#region Private methods

		private void InitData()
		{
			XmlDocument xDoc = m_ProviderListControl.XmlDoc;
			// Example: on first display XmlDoc is null, so the providers load. Going back and
			// switching the CWM file from a.xml to b.xml reloads them. Otherwise the existing tree
			// is left untouched.
			if (xDoc == null || !m_szProviderFile.Equals(m_iCWMBuilder.ActiveProperties.CWMFile))
			{
				m_szProviderFile = m_iCWMBuilder.ActiveProperties.CWMFile;
				xDoc = new XmlDocument();
				// getProviders fills a new document, and the tree is then refilled from it.
				m_iPlugin.getProviders(xDoc);
				m_ProviderListControl.XmlDoc = xDoc;
				m_ProviderListControl.FillTreeView();
			}
		}

		private bool SaveData()
		{
			bool result = true;

			//Selected Providers

			ProviderCollection providerColl = (ProviderCollection) m_ProviderListControl.SelectedProviders;
			// A null selection fails without showing any message.
			if (providerColl == null )
			{
				return false;
			}

			// Only builder mode checks the count. Modifier and reader modes accept any non-null
			// selection and return true.
			if (m_tModePluginBuilder == tModePluginBuilder.ModeBuilder)
			{
				// Exactly one provider must be picked. Two or more, or none, show an error and
				// fail.
				if (providerColl.Count > 1)
				{
					string szErrorString=ResourceMgr.ID_ERROR_PCP_MULTI_PROVIDER;
					MessageBox.Show(szErrorString, 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
				else if (providerColl.Count == 1)
				{
					Provider curProvider = (Provider)providerColl[0];
					// Action types other than create and update assign nothing and still return
					// true.
					if (m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.actCreateUniv)
					{
						if (!m_iPlugin.assignBuildProperties(curProvider))
						{
							MessageBox.Show(ResourceMgr.ID_ERROR_PCP_DB_SELECT, 
								System.Windows.Forms.Application.ProductName, 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Warning);
							result = false;
						}
					}
					else	if (m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.actUpdateUniv)
					{
						if (!m_iPlugin.assignUpdateProperties(curProvider))
						{
							MessageBox.Show(ResourceMgr.ID_ERROR_PCP_DB_SELECT, 
								System.Windows.Forms.Application.ProductName, 
								System.Windows.Forms.MessageBoxButtons.OK, 
								System.Windows.Forms.MessageBoxIcon.Warning);
							result = false;
						}
					}
				}
				else
				{
					string szErrorString=ResourceMgr.ID_ERROR_PCP_NO_PROVIDER_SELECTED;
					MessageBox.Show(szErrorString, 
						System.Windows.Forms.Application.ProductName, 
						System.Windows.Forms.MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Hand);
					return false;
				}
			}
			return result;
		}
		#endregion
	}
}
