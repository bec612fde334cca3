using System;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// First page of the update wizards.
	/// </summary>
	public class UpdateUniverseWelcomePage : WelcomePagePlugin
	{
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		/// <summary>
		/// This page's own container; the base class disposes its own.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The texts go through text IDs onto the labels that WelcomePagePlugin creates.
		/// </summary>
		public UpdateUniverseWelcomePage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateUniverseWelcomePage));
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleDescription
			// 
			this.m_titleDescription.Text = "This wizard will help you to update a universe.";
			this.m_textLocalizer.SetTextID(this.m_titleDescription, "ID_UUWP_TITLE_DESC");
			// 
			// m_labelClickNext
			// 
			this.m_labelClickNext.Text = "Click Next to continue.";
			this.m_textLocalizer.SetTextID(this.m_labelClickNext, "ID_UUWP_LB_NEXT");
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Text = "Welcome to the Update Universe Wizard";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UUWP_TITLE");
			// 
			// m_watermarkPicture
			// 
			this.m_watermarkPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_watermarkPicture.Image")));
			this.m_watermarkPicture.Location = new System.Drawing.Point(0, 241);
			this.m_watermarkPicture.Size = new System.Drawing.Size(164, 51);
			this.m_watermarkPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UpdateUniverseWelcomePage
			// 
			this.Name = "UpdateUniverseWelcomePage";
			((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		#region overrided method
		/// <summary>
		/// Nothing comes before this page, so Back stays disabled.
		/// </summary>
		protected override bool OnSetActive()
		{
			// call the base class
			if(!base.OnSetActive()) 
				return false;
			
			// set the wizard buttons
			Wizard.SetWizardButtons(WizardButton.Next);

			return true;
		}
		#endregion
	}
}
