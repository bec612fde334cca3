using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

using BusinessObjects.Bridges.PluginInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Wizard of a single page where the user picks the CWM file. The page asks only for Finish,
	/// which stores the file in the builder's active properties and ends the wizard.
	/// </summary>
	public class ConnectWizard : WizardForm
	{
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The page is made in ADD mode, so its title follows the builder's action type.
		/// </summary>
		public ConnectWizard(UniverseBuilder iCWMBuilder)
		{
			InitializeComponent();

			Controls.AddRange(
				new Control[]{
								 new XMLFileChooserPage( iCWMBuilder, tModePluginBuilder.ADD)
							 }
				);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The container owns the text localizer.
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectWizard));
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			// 
			// m_backButton
			// 
			this.m_backButton.Name = "m_backButton";
			this.m_backButton.Text = "< Back";
			this.m_textLocalizer.SetTextID(this.m_backButton, "ID_CW_BT_BACK");
			// 
			// m_nextButton
			// 
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.Text = "Next >";
			this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_CW_BT_NEXT");
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Text = "Cancel";
			this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_CW_BT_CANCEL");
			// 
			// m_finishButton
			// 
			this.m_finishButton.Name = "m_finishButton";
			this.m_finishButton.Text = "Finish";
			this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_CW_BT_FINISH");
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
			// ConnectWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(497, 360);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "ConnectWizard";
			this.Text = "Connection Wizard";
			this.m_textLocalizer.SetTextID(this, "ID_CW_TITLE");
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
		}
		#endregion
	}
}
