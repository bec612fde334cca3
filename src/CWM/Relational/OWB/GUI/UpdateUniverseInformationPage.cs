using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.PluginInterface;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Wizard page where the user chooses what happens to the descriptions of the objects that
	/// the universe already holds: keep them, append the CWM descriptions, or replace them.
	/// </summary>
	public class UpdateUniverseInformationPage : InteriorWizardPage
	{
		#region Members

		private UniverseBuilder m_iCWMBuilder;

		private System.Windows.Forms.GroupBox m_gbTechnicalDescription;
		private System.Windows.Forms.RadioButton m_rbKeep;
		private System.Windows.Forms.RadioButton m_rbConcat;
		private System.Windows.Forms.RadioButton m_rbReplace;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// typeCOM numbers the steps of the COM update wizard; its title is set once the localizer
		/// has applied the designer title in InitializeComponent.
		/// </summary>
		public UpdateUniverseInformationPage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;

			InitializeComponent();

			#region switch mode
			switch(mode)
			{
				case tModePluginBuilder.typeGUI:
					break;
				case tModePluginBuilder.typeCOM:
					m_titleLabel.Text = ResourceMgr.ID_UUIP_TITLELABEL_COM;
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
			this.m_gbTechnicalDescription = new System.Windows.Forms.GroupBox();
			this.m_rbKeep = new System.Windows.Forms.RadioButton();
			this.m_rbConcat = new System.Windows.Forms.RadioButton();
			this.m_rbReplace = new System.Windows.Forms.RadioButton();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_gbTechnicalDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 3/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UUIP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose how the descriptions of existing objects are updated, then click Next.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UUIP_SUBTITLELABEL");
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
			// m_gbTechnicalDescription
			// 
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbKeep);
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbConcat);
			this.m_gbTechnicalDescription.Controls.Add(this.m_rbReplace);
			this.m_gbTechnicalDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbTechnicalDescription.Location = new System.Drawing.Point(8, 72);
			this.m_gbTechnicalDescription.Name = "m_gbTechnicalDescription";
			this.m_gbTechnicalDescription.Size = new System.Drawing.Size(480, 136);
			this.m_gbTechnicalDescription.TabIndex = 5;
			this.m_gbTechnicalDescription.TabStop = false;
			this.m_gbTechnicalDescription.Text = "Technical description";
			this.m_textLocalizer.SetTextID(this.m_gbTechnicalDescription, "ID_UUIP_GB_TECH_DESC");
			// 
			// m_rbKeep
			// 
			this.m_rbKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbKeep.Location = new System.Drawing.Point(16, 24);
			this.m_rbKeep.Name = "m_rbKeep";
			this.m_rbKeep.Size = new System.Drawing.Size(448, 24);
			this.m_rbKeep.TabIndex = 0;
			this.m_rbKeep.Text = "Keep";
			this.m_textLocalizer.SetTextID(this.m_rbKeep, "ID_UUIP_RB_KEEP");
			// 
			// m_rbConcat
			// 
			this.m_rbConcat.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbConcat.Location = new System.Drawing.Point(16, 60);
			this.m_rbConcat.Name = "m_rbConcat";
			this.m_rbConcat.Size = new System.Drawing.Size(448, 24);
			this.m_rbConcat.TabIndex = 1;
			this.m_rbConcat.Text = "Concat";
			this.m_textLocalizer.SetTextID(this.m_rbConcat, "ID_UUIP_RB_CONCAT");
			// 
			// m_rbReplace
			// 
			this.m_rbReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbReplace.Location = new System.Drawing.Point(16, 96);
			this.m_rbReplace.Name = "m_rbReplace";
			this.m_rbReplace.Size = new System.Drawing.Size(448, 24);
			this.m_rbReplace.TabIndex = 2;
			this.m_rbReplace.Text = "Replace";
			this.m_textLocalizer.SetTextID(this.m_rbReplace, "ID_UUIP_RB_REPLACE");
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UpdateUniverseInformationPage
			// 
			this.Controls.Add(this.m_gbTechnicalDescription);
			this.Name = "UpdateUniverseInformationPage";
			this.Controls.SetChildIndex(this.m_gbTechnicalDescription, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.m_gbTechnicalDescription.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region OnWizard Methods

		/// <summary>
		/// The stored option is shown each time the page becomes active, so a change made in the
		/// options dialog meanwhile is not lost.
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
			saveData();
			return "";
		}

		#endregion

		#region Private Methods

		private void initData()
		{
			switch(m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription)
			{
				case CWMDocument.eOptionTechnicalDescription.KEEP:
					m_rbKeep.Checked = true;
					break;
				case CWMDocument.eOptionTechnicalDescription.REPLACE:
					m_rbReplace.Checked = true;
					break;
				case CWMDocument.eOptionTechnicalDescription.CONCAT:
				default:
					m_rbConcat.Checked = true;
					break;
			}
		}

		/// <summary>
		/// One radio button is always checked after initData; CONCAT covers the case where none is.
		/// </summary>
		private void saveData()
		{
			if(m_rbKeep.Checked)
			{
				m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.KEEP;
			}
			else if(m_rbReplace.Checked)
			{
				m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.REPLACE;
			}
			else
			{
				m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.CONCAT;
			}
		}

		#endregion
	}
}
