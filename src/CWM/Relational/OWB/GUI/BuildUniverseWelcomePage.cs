/*
 * Opening page of the OWB build-universe wizards; BuildUniverseWizard and COMBuildUniverseWizard
 * both add it first. It inherits its title, description and click-next labels and its watermark
 * picture from WelcomePagePlugin. It gives them texts and localizer IDs from ResourceMgr, and
 * enables only Next when activated.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
    /// <summary>
    /// Summary description for BuildUniverseWelcomePage.
    /// </summary>
    public class BuildUniverseWelcomePage : WelcomePagePlugin
    {
        /// <summary>
        /// Replaces the label texts with ResourceMgr strings looked up by the IDs assigned in
        /// InitializeComponent.
        /// </summary>
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
        private System.ComponentModel.IContainer components;

        public BuildUniverseWelcomePage()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BuildUniverseWelcomePage));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleDescription
            // 
            this.m_titleDescription.Text = "This wizard will help you to build universe.";
            this.m_textLocalizer.SetTextID(this.m_titleDescription, "ID_BUWP_TITLE_DESC");
            // 
            // m_labelClickNext
            // 
            this.m_labelClickNext.Text = "Click Next to continue.";
            this.m_textLocalizer.SetTextID(this.m_labelClickNext, "ID_BUWP_LB_NEXT");
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Text = "Welcome to the Oracle WB Build Universe Wizard";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUWP_TITLE");
            // 
            // m_watermarkPicture
            // 
            this.m_watermarkPicture.Image = ((System.Drawing.Image)(resources.GetObject("m_watermarkPicture.Image")));
            this.m_watermarkPicture.Location = new System.Drawing.Point(0, 241);
            this.m_watermarkPicture.Size = new System.Drawing.Size(164, 51);
            this.m_watermarkPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.m_watermarkPicture.Click += new System.EventHandler(this.m_watermarkPicture_Click);
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
            // 
            // BuildUniverseWelcomePage
            // 
            this.Name = "BuildUniverseWelcomePage";
            ((System.ComponentModel.ISupportInitialize)(this.m_watermarkPicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        #region overrided method
        /// <summary>
        /// Activation is accepted only if the base class accepts it. As the opening page it offers
        /// Next alone, with no Back or Finish.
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

        private void m_watermarkPicture_Click(object sender, System.EventArgs e)
        {
        }
    }
}
