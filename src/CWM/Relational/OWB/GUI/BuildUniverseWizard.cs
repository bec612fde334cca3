/*
 * Hosts the build-universe wizard in GUI mode. After InitializeComponent the constructor adds four
 * pages: welcome, element choice, universe information and settings summary. The element,
 * information and summary pages share one builder, so choices made on earlier pages are what the
 * summary shows. Only the information page receives the designer wrapper.
 */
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
    /// Summary description for BuildUniverseWizard.
    /// </summary>
    public class BuildUniverseWizard : WizardForm
    {
        /// <summary>
        /// Applies the ID_BUW_* resource texts to the four wizard buttons and the form title.
        /// </summary>
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Every page is built with typeGUI, so the summary page keeps its designer title. Unlike
        /// the COM wizard, there are no file or provider chooser pages, and no parent window handle
        /// is kept.
        /// </summary>
        public BuildUniverseWizard(UniverseBuilder iCWMBuilder, IDesignerSdkWrapper iDesignerWrapper)
        {
            InitializeComponent();
            // load the extra exterior pages into the array

            Controls.AddRange(
                new Control[]{
                                 new BuildUniverseWelcomePage(),
                                 new BuildUniverseChooseElementsPage( iCWMBuilder, tModePluginBuilder.typeGUI),
                                 new BuildUniverseInformationPage( iCWMBuilder, iDesignerWrapper, tModePluginBuilder.typeGUI), 
                                 new BuildUniverseResumePage( iCWMBuilder, tModePluginBuilder.typeGUI)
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(BuildUniverseWizard));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            // 
            // m_backButton
            // 
            this.m_backButton.Name = "m_backButton";
            this.m_textLocalizer.SetTextID(this.m_backButton, "ID_BUW_BT_BACK");
            // 
            // m_nextButton
            // 
            this.m_nextButton.Name = "m_nextButton";
            this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_BUW_BT_NEXT");
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_BUW_BT_CANCEL");
            // 
            // m_finishButton
            // 
            this.m_finishButton.Name = "m_finishButton";
            this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_BUW_BT_FINISH");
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
            // BuildUniverseWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "BuildUniverseWizard";
            this.Text = "Oracle Warehouse Builder Universe Builder Wizard";
            this.m_textLocalizer.SetTextID(this, "ID_BUW_TITLE");
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
        }
        #endregion

    }
}
