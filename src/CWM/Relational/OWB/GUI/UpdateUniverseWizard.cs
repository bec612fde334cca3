using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.DesignerSdkWrapper;

using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Stand-alone update wizard.
	/// </summary>
	public class UpdateUniverseWizard : WizardForm
	{
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The pages are shown in the order they are added and all work on the same builder. The
		/// CWM file and database come from the chosen provider, so unlike the COM update wizard
		/// there is no XML file page and no provider page.
		/// </summary>
		public UpdateUniverseWizard(IDesignerSdkWrapper iDesignerWrapper, UniverseBuilder iCWMBuilder)
		{
			InitializeComponent();

			Controls.AddRange(
				new Control[]{
								 new UpdateUniverseWelcomePage(),
								 new UNVFileChooserPage( iDesignerWrapper, iCWMBuilder, tModePluginBuilder.typeGUI),
								 new UpdateUniverseChooseElementsPage( iDesignerWrapper, iCWMBuilder, tModePluginBuilder.typeGUI),
								 new UpdateUniverseInformationPage( iCWMBuilder, tModePluginBuilder.typeGUI),
								 new UpdateUniverseResumePage( iCWMBuilder, tModePluginBuilder.typeGUI)
							 }
				);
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UpdateUniverseWizard));
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			// 
			// m_backButton
			// 
			this.m_backButton.Name = "m_backButton";
			this.m_backButton.Text = "< Back";
			this.m_textLocalizer.SetTextID(this.m_backButton, "ID_UUW_BT_BACK");
			// 
			// m_nextButton
			// 
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.Text = "Next >";
			this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_UUW_BT_NEXT");
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Text = "Cancel";
			this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_UUW_BT_CANCEL");
			// 
			// m_finishButton
			// 
			this.m_finishButton.Name = "m_finishButton";
			this.m_finishButton.Text = "Finish";
			this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_UUW_BT_FINISH");
			// 
			// m_separator
			// 
			this.m_separator.Name = "m_separator";
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UpdateUniverseWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UpdateUniverseWizard";
			this.Text = "Universe Update Wizard";
			this.m_textLocalizer.SetTextID(this, "ID_UUW_TITLE");
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
		}
		#endregion

	}
}
