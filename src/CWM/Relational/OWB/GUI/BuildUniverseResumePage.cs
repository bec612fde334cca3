/*
 * Shows the universe build settings as a read-only summary on the final wizard page. The
 * constructor stores the builder and, in COM mode, changes the title text. Each time the page
 * becomes active, OnSetActive enables only Back and Finish and calls InitData. InitData rebuilds a
 * property table from the builder's ActiveProperties and binds it to the property grid. Because
 * the table is rebuilt on every activation, the summary shows the values as they stand when the
 * user reaches or returns to this page.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;
using BusinessObjects.Bridges.PluginInterface;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
    /// <summary>
    /// Summary description for BuildUniverseResumePage.
    /// </summary>
    public class BuildUniverseResumePage : InteriorWizardPage
    {
        /// <summary>
        /// Builder whose ActiveProperties supply every value in the summary. It is read again on
        /// each activation rather than copied, so earlier pages can change it between visits.
        /// </summary>
        UniverseBuilder m_iCWMBuilder;

        /// <summary>
        /// Replaced by a new table on every InitData call, so no rows from a previous activation
        /// remain.
        /// </summary>
        private BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertyTable table;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.PropertyGrid pgBuildProperties;
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The builder is stored for InitData. The mode switch runs after InitializeComponent, so
        /// the COM title assignment is made after the designer has set its default title.
        /// </summary>
        public BuildUniverseResumePage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
        {
            m_iCWMBuilder = iCWMBuilder;

            InitializeComponent();

            #region switch mode
            // Only COM mode changes anything here, swapping in the COM title resource. GUI, WS and
            // any other mode keep the designer title.
            switch(mode)
            {
                case tModePluginBuilder.typeGUI:
                    break;
                case tModePluginBuilder.typeCOM:
                    m_titleLabel.Text = ResourceMgr.ID_BURP_TITLELABEL_COM;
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

        #region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pgBuildProperties = new System.Windows.Forms.PropertyGrid();
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // m_titleLabel
            // 
            this.m_titleLabel.Name = "m_titleLabel";
            this.m_titleLabel.Text = "Universe creation - Step 3/3";
            this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BURP_TITLELABEL_NET");
            // 
            // m_subtitleLabel
            // 
            this.m_subtitleLabel.Name = "m_subtitleLabel";
            this.m_subtitleLabel.Text = "Verify the information below and click Finish to start universe generation.";
            this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BURP_SUBTITLELABEL");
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
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.pgBuildProperties);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 72);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(480, 232);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Universe generation Settings Resume :";
            this.m_textLocalizer.SetTextID(this.groupBox1, "ID_BURP_GB_RESUME");
            // 
            // pgBuildProperties
            // 
            this.pgBuildProperties.CommandsVisibleIfAvailable = true;
            this.pgBuildProperties.LargeButtons = false;
            this.pgBuildProperties.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.pgBuildProperties.Location = new System.Drawing.Point(8, 24);
            this.pgBuildProperties.Name = "pgBuildProperties";
            this.pgBuildProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.pgBuildProperties.Size = new System.Drawing.Size(464, 200);
            this.pgBuildProperties.TabIndex = 0;
            this.pgBuildProperties.Text = "PropertyGrid";
            this.pgBuildProperties.ToolbarVisible = false;
            this.pgBuildProperties.ViewBackColor = System.Drawing.SystemColors.Window;
            this.pgBuildProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
            // 
            // BuildUniverseResumePage
            // 
            this.Controls.Add(this.groupBox1);
            this.Name = "BuildUniverseResumePage";
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.m_headerPanel, 0);
            this.Controls.SetChildIndex(this.m_headerSeparator, 0);
            this.Controls.SetChildIndex(this.m_titleLabel, 0);
            this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
            this.Controls.SetChildIndex(this.m_headerPicture, 0);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

        /// <summary>
        /// If the base class refuses activation, the method returns false without touching the
        /// buttons or the data. In every wizard shown this page is added last, so Next is left off
        /// and only Back and Finish are enabled.
        /// </summary>
        protected override bool OnSetActive()
        {
            // call the base class
            if(!base.OnSetActive()) 
                return false;
            
            // set the wizard buttons
            Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);

            // Loaded on every activation, after the buttons are set, so values edited on previous
            // pages appear here.
            InitData();

            return true;
        }

        /// <summary>
        /// Each PropertySpec adds a grid row: display name, value type, category and description,
        /// all from ResourceMgr. The matching table indexer assignment stores that row's value
        /// under the same resource string used as the spec name.
        /// </summary>
        private void InitData()
        {
            ParentForm.Refresh();
            PropertySpec Spec;
            PropertyBag Properties;
            
            table = new PropertyTable();

            // Create a PropertyBag containing the properties we want to show
            Properties = table;

            // Connection properties
            String ConnectionGroup = ResourceMgr.ID_BURP_PG_CONNECTION_GRP;

            // Connection rows: the active connection name and its type.
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_CONNECTION_NAME, typeof(System.String), ConnectionGroup, ResourceMgr.ID_BURP_PG_CONNECTION_NAME_DESC);
            Properties.Properties.Add(Spec);
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_CONNECTION_TYPE, typeof(System.String), ConnectionGroup, ResourceMgr.ID_BURP_PG_CONNECTION_TYPE_DESC);
            Properties.Properties.Add(Spec);

            table[ResourceMgr.ID_BURP_PG_CONNECTION_NAME] = m_iCWMBuilder.ActiveProperties.ActiveConnection;
            // The type is converted with ToString because the spec declares this row as String.
            table[ResourceMgr.ID_BURP_PG_CONNECTION_TYPE] = m_iCWMBuilder.ActiveProperties.ActiveConnectionType.ToString();

            // Universe properties
            String UniverseGroup = ResourceMgr.ID_BURP_PG_UNV_GRP;

            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_UNV_NAME, typeof(System.String), UniverseGroup, ResourceMgr.ID_BURP_PG_UNV_NAME_DESC);
            Properties.Properties.Add(Spec);
            // The save and replace flags are declared Boolean, so the grid shows them as
            // true/false values, not text.
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_SAVE_UNV, typeof(System.Boolean), UniverseGroup, ResourceMgr.ID_BURP_PG_SAVE_UNV_DESC);
            Properties.Properties.Add(Spec);
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_REPLACE_UNV, typeof(System.Boolean), UniverseGroup, ResourceMgr.ID_BURP_PG_REPLACE_UNV_DESC);
            Properties.Properties.Add(Spec);

            table[ResourceMgr.ID_BURP_PG_UNV_NAME] = m_iCWMBuilder.ActiveProperties.UniverseName;
            table[ResourceMgr.ID_BURP_PG_SAVE_UNV] = m_iCWMBuilder.ActiveProperties.SaveUniverseAutomatically;
            table[ResourceMgr.ID_BURP_PG_REPLACE_UNV] = m_iCWMBuilder.ActiveProperties.ReplaceExistingUniverse;

            // Files properties
            String MiscellaneousGroup = ResourceMgr.ID_BURP_PG_FILES_GRP;

            // File rows: the CWM source file and the parameter file, both shown as strings.
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_UNV_SRC_FILE, typeof(System.String), MiscellaneousGroup, ResourceMgr.ID_BURP_PG_UNV_SRC_FILE_DESC);
            Properties.Properties.Add(Spec);
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_PARAM_FILE, typeof(System.String), MiscellaneousGroup, ResourceMgr.ID_BURP_PG_PARAM_FILE_DESC);
            Properties.Properties.Add(Spec);

            table[ResourceMgr.ID_BURP_PG_UNV_SRC_FILE] = m_iCWMBuilder.ActiveProperties.CWMFile;
            table[ResourceMgr.ID_BURP_PG_PARAM_FILE] = m_iCWMBuilder.ActiveProperties.ParameterFile;

            // Traces properties
            String TracesGrp = ResourceMgr.ID_BURP_PG_TRACES_GRP;
            Spec = new PropertySpec(ResourceMgr.ID_BURP_PG_TRACES, typeof(System.String), TracesGrp, ResourceMgr.ID_BURP_PG_TRACES_DESC);
            Properties.Properties.Add(Spec);

            table[ResourceMgr.ID_BURP_PG_TRACES] = m_iCWMBuilder.ActiveProperties.TracesDirectory;

            // Runs after every spec has been added, so all rows, including the traces row, become
            // read-only. The grid can display the builder values but not edit them. Each spec's
            // Attributes is assigned a new array holding only ReadOnlyAttribute.Yes.
            foreach(PropertySpec spec in Properties.Properties.ToArray())
            {
                spec.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
            }

            // SelectedObjects takes an object array, so the single table is wrapped in one, and
            // the grid shows just that table's rows.
            ArrayList carr = new ArrayList();
            carr.Add(table);
            pgBuildProperties.SelectedObjects = carr.ToArray();					
        }
    }
}
