/*
 * Hosts the build-universe wizard when it is started through COM with a native parent window
 * handle. Compared with the GUI wizard, it inserts an XML file chooser page and a provider chooser
 * page before the element choice. It takes the builder and designer from the plugin object and
 * builds every page in typeCOM mode. It also wraps the parent handle in a WindowWrapper and
 * exposes it through OwnerForm.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;

using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.Tools;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
    /// <summary>
    /// Summary description for COMBuildUniverseWizard.
    /// </summary>
    public class COMBuildUniverseWizard : WizardForm
    {
        /// <summary>
        /// Assigned once, at the end of the constructor, from hWndParent, and not changed
        /// afterwards in this class.
        /// </summary>
        private WindowWrapper m_fOwnerForm;
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Six pages are added. ProviderChooserPage receives the whole plugin, while the other
        /// pages take only its Builder and, for the information page, its Designer. The summary
        /// page gets typeCOM, so it shows the COM title.
        /// </summary>
        public COMBuildUniverseWizard(PluginImplementation iPlugin, IntPtr hWndParent)
        {
            InitializeComponent();
            
            // load the extra exterior pages into the array

            Controls.AddRange(
                new Control[]{
                                 new BuildUniverseWelcomePage(),
                                 new XMLFileChooserPage( iPlugin.Builder, tModePluginBuilder.typeCOM),
                                 new ProviderChooserPage( iPlugin, tModePluginBuilder.typeCOM),
                                 new BuildUniverseChooseElementsPage( iPlugin.Builder, tModePluginBuilder.typeCOM),
                                 new BuildUniverseInformationPage( iPlugin.Builder, iPlugin.Designer, tModePluginBuilder.typeCOM),
                                 new BuildUniverseResumePage( iPlugin.Builder, tModePluginBuilder.typeCOM)
                             }
                );

            // Wrap the native parent window as the owner form
            m_fOwnerForm = new WindowWrapper(hWndParent);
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(COMBuildUniverseWizard));
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            // 
            // m_backButton
            // 
            this.m_backButton.Name = "m_backButton";
            this.m_textLocalizer.SetTextID(this.m_backButton, "ID_CBUW_BT_BACK");
            // 
            // m_nextButton
            // 
            this.m_nextButton.Name = "m_nextButton";
            this.m_textLocalizer.SetTextID(this.m_nextButton, "ID_CBUW_BT_NEXT");
            // 
            // m_cancelButton
            // 
            this.m_cancelButton.Name = "m_cancelButton";
            this.m_textLocalizer.SetTextID(this.m_cancelButton, "ID_CBUW_BT_CANCEL");
            // 
            // m_finishButton
            // 
            this.m_finishButton.Name = "m_finishButton";
            this.m_textLocalizer.SetTextID(this.m_finishButton, "ID_CBUW_BT_FINISH");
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
            // COMBuildUniverseWizard
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(497, 360);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "COMBuildUniverseWizard";
            this.Text = "Oracle Warehouse Builder Universe Builder Wizard";
            this.m_textLocalizer.SetTextID(this, "ID_BUW_TITLE_COM");
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();

        }
		#endregion

        #region Public Properties
        /// <summary>
        /// Returns the wrapper created in the constructor. Once construction has finished it is
        /// never null, because new always yields an object.
        /// </summary>
        public WindowWrapper OwnerForm
        {
            get { return m_fOwnerForm; }
        }
        #endregion        
    }
}
