/*
 * Shows the builder's active properties in a tabbed pane, lets the user edit them, and writes them
 * back. The constructor builds the controls, removes the two update tabs unless the action type is
 * UPDATE, and then InitData copies ActiveProperties into the controls. When the host calls
 * OnApply, apply checks the fields in a fixed order: traces folder, source folder, parameter
 * file's folder, then, in update mode, the reference file and the technical-description option.
 * Each valid value is stored before the next check runs, so the first failure shows a message,
 * focuses its box and leaves the values before it already saved. Public methods let the host set
 * the default reference file text, read the chosen file, and lock the reference and description
 * choices.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BusinessObjects.Bridges.Common;
using BusinessObjects.Bridges.Common.Parser;
using BusinessObjects.Bridges.Common.Tools;
using BusinessObjects.Bridges.Common.Windows.Forms;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Derives from PropertyPane, which supplies paneHeader and the OnApply override point.
	/// </summary>
	public class PropertyPanel : PropertyPane
	{
		private System.Windows.Forms.TabControl m_tabControl;
		private System.Windows.Forms.TabPage m_tabPageFileLocation;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox m_tbDefaultSourceFolder;
        private System.Windows.Forms.Button m_bDefaultSourceFolder;
        private System.Windows.Forms.TextBox m_tbParameterFile;
        private System.Windows.Forms.Button m_bParameterFile;
        private System.Windows.Forms.TabPage m_tabPageGeneral;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.OpenFileDialog m_openFileDialog;
        private System.Windows.Forms.FolderBrowserDialog m_folderBrowserDialog;
        private System.Windows.Forms.Button m_bTracesDir;
        private System.Windows.Forms.TextBox m_tbTracesDir;
        private System.Windows.Forms.TabPage m_tabPageUpdate;
        private System.Windows.Forms.GroupBox m_gbReferenceFile;
        private System.Windows.Forms.Button m_bCustomReferenceFile;
        private System.Windows.Forms.TextBox m_tbCustomReferenceFile;
        private System.Windows.Forms.RadioButton m_rbDefaultReferenceFile;
        private System.Windows.Forms.RadioButton m_rbCustomReferenceFile;
        private System.Windows.Forms.TextBox m_tbDefaultReferenceFile;
        private System.Windows.Forms.GroupBox m_gbTechnicalDescription;
        private System.Windows.Forms.RadioButton m_rbTechnicalDescriptionReplace;
        private System.Windows.Forms.RadioButton m_rbTechnicalDescriptionConcat;
        private System.Windows.Forms.RadioButton m_rbTechnicalDescriptionKeep;
        private System.Windows.Forms.TabPage m_tabPageUpdateOptions1;
        private BusinessObjects.Forms.TextLocalizer m_textLocalizer;
		/// <summary>
		/// Owns imageList1 and m_textLocalizer, which are built with it, and is disposed with them
		/// in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /**
			* Build Properties interface
			*/
        private UniverseBuilder m_iCWMBuilder;

		/// <summary>
		/// iCWMBuilder must be non-null with ActiveProperties set, since the constructor and
		/// InitData read it at once; InitializeComponent must run first because InitData writes
		/// into controls it creates.
		/// </summary>
		public PropertyPanel( UniverseBuilder iCWMBuilder ) : base()
		{
			InitializeComponent();

			// Store Build Properties interface
			m_iCWMBuilder = iCWMBuilder;

			// Removing the tabs only hides them; their controls still exist, and apply reads them
			// only inside its own UPDATE check.
			if (!iCWMBuilder.ActiveProperties.ActionType.Equals(BuildProperties.tActionType.UPDATE))
			{
				m_tabControl.Controls.Remove(m_tabPageUpdate);
				m_tabControl.Controls.Remove(m_tabPageUpdateOptions1);
                m_tabControl.SelectedTab = this.m_tabPageGeneral;
			}
			else
			{			
				m_tabControl.SelectedTab = this.m_tabPageUpdate;
			}
            
			this.InitData();
		}

		/**
		 * Clean up any resources being used.
		 */
		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				if( components != null ) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/**
		 * Required method for Designer support - do not modify
		 * the contents of this method with the code editor.
		 */
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PropertyPanel));
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tabPageGeneral = new System.Windows.Forms.TabPage();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.m_tbTracesDir = new System.Windows.Forms.TextBox();
            this.m_bTracesDir = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.m_tabPageFileLocation = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.m_bParameterFile = new System.Windows.Forms.Button();
            this.m_tbParameterFile = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_bDefaultSourceFolder = new System.Windows.Forms.Button();
            this.m_tbDefaultSourceFolder = new System.Windows.Forms.TextBox();
            this.m_tabPageUpdate = new System.Windows.Forms.TabPage();
            this.m_gbReferenceFile = new System.Windows.Forms.GroupBox();
            this.m_tbDefaultReferenceFile = new System.Windows.Forms.TextBox();
            this.m_rbDefaultReferenceFile = new System.Windows.Forms.RadioButton();
            this.m_bCustomReferenceFile = new System.Windows.Forms.Button();
            this.m_tbCustomReferenceFile = new System.Windows.Forms.TextBox();
            this.m_rbCustomReferenceFile = new System.Windows.Forms.RadioButton();
            this.m_tabPageUpdateOptions1 = new System.Windows.Forms.TabPage();
            this.m_gbTechnicalDescription = new System.Windows.Forms.GroupBox();
            this.m_rbTechnicalDescriptionReplace = new System.Windows.Forms.RadioButton();
            this.m_rbTechnicalDescriptionConcat = new System.Windows.Forms.RadioButton();
            this.m_rbTechnicalDescriptionKeep = new System.Windows.Forms.RadioButton();
            this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.m_folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
            this.m_tabControl.SuspendLayout();
            this.m_tabPageGeneral.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.m_tabPageFileLocation.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.m_tabPageUpdate.SuspendLayout();
            this.m_gbReferenceFile.SuspendLayout();
            this.m_tabPageUpdateOptions1.SuspendLayout();
            this.m_gbTechnicalDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
            this.SuspendLayout();
            // 
            // paneHeader
            // 
            this.paneHeader.Name = "paneHeader";
            this.paneHeader.Text = "Properties";
            this.m_textLocalizer.SetTextID(this.paneHeader, "ID_PP_PH_PROPERTIES");
            // 
            // m_tabControl
            //       
            this.m_tabControl.Controls.Add(this.m_tabPageGeneral);
            this.m_tabControl.Controls.Add(this.m_tabPageFileLocation);
            this.m_tabControl.Controls.Add(this.m_tabPageUpdate);
            this.m_tabControl.Controls.Add(this.m_tabPageUpdateOptions1);
            this.m_tabControl.Location = new System.Drawing.Point(8, 24);
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            this.m_tabControl.Size = new System.Drawing.Size( 416, 218);
            this.m_tabControl.TabIndex = 1;
            // 
            // m_tabPageGeneral
            // 
            this.m_tabPageGeneral.Controls.Add(this.groupBox5);
            this.m_tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageGeneral.Name = "m_tabPageGeneral";
            this.m_tabPageGeneral.Size = new System.Drawing.Size(408, 192);
            this.m_tabPageGeneral.TabIndex = 1;
            this.m_tabPageGeneral.Text = "General";            
            this.m_textLocalizer.SetTextID(this.m_tabPageGeneral, "ID_PP_TP_GENERAL");
            // 
            // groupBox5
            //
            this.groupBox5.Controls.Add(this.m_tbTracesDir);
            this.groupBox5.Controls.Add(this.m_bTracesDir);
            this.groupBox5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox5.Location = new System.Drawing.Point(8, 8);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(392, 56);
            this.groupBox5.TabIndex = 6;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Traces directory :";
            this.m_textLocalizer.SetTextID(this.groupBox5, "ID_PP_GB_TRACES_DIR");
            // 
            // m_tbTracesDir
            // 
            this.m_tbTracesDir.Location = new System.Drawing.Point(16, 24);
            this.m_tbTracesDir.Name = "m_tbTracesDir";
            this.m_tbTracesDir.Size = new System.Drawing.Size(320, 20);
            this.m_tbTracesDir.TabIndex = 2;
            this.m_tbTracesDir.Text = "";
            // 
            // m_bTracesDir
            //
            this.m_bTracesDir.ImageIndex = 0;
            this.m_bTracesDir.ImageList = this.imageList1;
            this.m_bTracesDir.Location = new System.Drawing.Point(352, 24);
            this.m_bTracesDir.Name = "m_bTracesDir";
            this.m_bTracesDir.Size = new System.Drawing.Size(24, 24);
            this.m_bTracesDir.TabIndex = 3;
            this.m_bTracesDir.Click += new System.EventHandler(this.m_bTracesDir_Click);
            // 
            // imageList1
            //            
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            // 
            // m_tabPageFileLocation
            // 
            this.m_tabPageFileLocation.Controls.Add(this.groupBox3);
            this.m_tabPageFileLocation.Controls.Add(this.groupBox1);
            this.m_tabPageFileLocation.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageFileLocation.Name = "m_tabPageFileLocation";
            this.m_tabPageFileLocation.Size = new System.Drawing.Size(408, 192);
            this.m_tabPageFileLocation.TabIndex = 0;
            this.m_tabPageFileLocation.Text = "File Locations";            
            this.m_textLocalizer.SetTextID(this.m_tabPageFileLocation, "ID_PP_TP_FILES");
            // 
            // groupBox3
            //
            this.groupBox3.Controls.Add(this.m_bParameterFile);
            this.groupBox3.Controls.Add(this.m_tbParameterFile);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox3.Location = new System.Drawing.Point(8, 72);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(392, 56);
            this.groupBox3.TabIndex = 2;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Parameter File :";
            this.m_textLocalizer.SetTextID(this.groupBox3, "IP_PP_PARAM_FILE");
            // 
            // m_bParameterFile
            //
            this.m_bParameterFile.ImageIndex = 0;
            this.m_bParameterFile.ImageList = this.imageList1;
            this.m_bParameterFile.Location = new System.Drawing.Point(352, 24);
            this.m_bParameterFile.Name = "m_bParameterFile";
            this.m_bParameterFile.Size = new System.Drawing.Size(24, 24);
            this.m_bParameterFile.TabIndex = 5;
            this.m_bParameterFile.Click += new System.EventHandler(this.m_bParameterFile_Click);
            // 
            // m_tbParameterFile
            // 
            this.m_tbParameterFile.Location = new System.Drawing.Point(16, 24);
            this.m_tbParameterFile.Name = "m_tbParameterFile";
            this.m_tbParameterFile.Size = new System.Drawing.Size(320, 20);
            this.m_tbParameterFile.TabIndex = 4;
            this.m_tbParameterFile.Text = "";
            // 
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.m_bDefaultSourceFolder);
            this.groupBox1.Controls.Add(this.m_tbDefaultSourceFolder);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBox1.Location = new System.Drawing.Point(8, 8);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(392, 56);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Default Source XML File Folder :";
            this.m_textLocalizer.SetTextID(this.groupBox1, "ID_PP_GB_XML_FOLDER");
            // 
            // m_bDefaultSourceFolder
            //
            this.m_bDefaultSourceFolder.ImageIndex = 0;
            this.m_bDefaultSourceFolder.ImageList = this.imageList1;
            this.m_bDefaultSourceFolder.Location = new System.Drawing.Point(352, 24);
            this.m_bDefaultSourceFolder.Name = "m_bDefaultSourceFolder";
            this.m_bDefaultSourceFolder.Size = new System.Drawing.Size(24, 24);
            this.m_bDefaultSourceFolder.TabIndex = 3;
            this.m_bDefaultSourceFolder.Click += new System.EventHandler(this.m_bDefaultSourceFolder_Click);
            // 
            // m_tbDefaultSourceFolder
            // 
            this.m_tbDefaultSourceFolder.Location = new System.Drawing.Point(16, 24);
            this.m_tbDefaultSourceFolder.Name = "m_tbDefaultSourceFolder";
            this.m_tbDefaultSourceFolder.Size = new System.Drawing.Size(320, 20);
            this.m_tbDefaultSourceFolder.TabIndex = 2;
            this.m_tbDefaultSourceFolder.Text = "";
            // 
            // m_tabPageUpdate
            // 
            this.m_tabPageUpdate.Controls.Add(this.m_gbReferenceFile);
            this.m_tabPageUpdate.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageUpdate.Name = "m_tabPageUpdate";
            this.m_tabPageUpdate.Size = new System.Drawing.Size(408, 192);
            this.m_tabPageUpdate.TabIndex = 2;
            this.m_tabPageUpdate.Text = "Update";            
            this.m_textLocalizer.SetTextID(this.m_tabPageUpdate, "ID_PP_TP_UPDATE");
            // 
            // m_gbReferenceFile
            //
            this.m_gbReferenceFile.Controls.Add(this.m_tbDefaultReferenceFile);
            this.m_gbReferenceFile.Controls.Add(this.m_rbDefaultReferenceFile);
            this.m_gbReferenceFile.Controls.Add(this.m_bCustomReferenceFile);
            this.m_gbReferenceFile.Controls.Add(this.m_tbCustomReferenceFile);
            this.m_gbReferenceFile.Controls.Add(this.m_rbCustomReferenceFile);
            this.m_gbReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbReferenceFile.Location = new System.Drawing.Point(8, 8);
            this.m_gbReferenceFile.Name = "m_gbReferenceFile";
            this.m_gbReferenceFile.Size = new System.Drawing.Size( 392, 96);
            this.m_gbReferenceFile.TabIndex = 2;
            this.m_gbReferenceFile.TabStop = false;
            this.m_gbReferenceFile.Text = "Reference File :";
            this.m_textLocalizer.SetTextID(this.m_gbReferenceFile, "ID_PP_GB_REF_FILE");                        
            // 
            // m_tbDefaultReferenceFile
            // 
            this.m_tbDefaultReferenceFile.Location = new System.Drawing.Point(80, 24);
            this.m_tbDefaultReferenceFile.Name = "m_tbDefaultReferenceFile";
            this.m_tbDefaultReferenceFile.ReadOnly = true;
            this.m_tbDefaultReferenceFile.Size = new System.Drawing.Size(256, 20);
            this.m_tbDefaultReferenceFile.TabIndex = 4;
            this.m_tbDefaultReferenceFile.Text = "";            
            // 
            // m_rbDefaultReferenceFile
            //
            this.m_rbDefaultReferenceFile.Checked = true;
            this.m_rbDefaultReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbDefaultReferenceFile.Location = new System.Drawing.Point(8, 24);
            this.m_rbDefaultReferenceFile.Name = "m_rbDefaultReferenceFile";
            this.m_rbDefaultReferenceFile.Size = new System.Drawing.Size(64, 24);
            this.m_rbDefaultReferenceFile.TabIndex = 3;
            this.m_rbDefaultReferenceFile.TabStop = true;
            this.m_rbDefaultReferenceFile.Text = "Default";   
            this.m_textLocalizer.SetTextID(this.m_rbDefaultReferenceFile, "ID_PP_RB_DEFAULT");         
            // 
            // m_bCustomReferenceFile
            //
            this.m_bCustomReferenceFile.Enabled = false;
            this.m_bCustomReferenceFile.ImageIndex = 0;
            this.m_bCustomReferenceFile.ImageList = this.imageList1;
            this.m_bCustomReferenceFile.Location = new System.Drawing.Point(352, 64);
            this.m_bCustomReferenceFile.Name = "m_bCustomReferenceFile";
            this.m_bCustomReferenceFile.Size = new System.Drawing.Size(24, 24);
            this.m_bCustomReferenceFile.TabIndex = 7;
            this.m_bCustomReferenceFile.Click += new System.EventHandler(this.m_bCustomReferenceFile_Click);
            // 
            // m_tbCustomReferenceFile
            // 
            this.m_tbCustomReferenceFile.Location = new System.Drawing.Point(80, 66);
            this.m_tbCustomReferenceFile.Name = "m_tbCustomReferenceFile";
            this.m_tbCustomReferenceFile.Size = new System.Drawing.Size(256, 20);
            this.m_tbCustomReferenceFile.TabIndex = 6;
            this.m_tbCustomReferenceFile.Text = "";            
            // 
            // m_rbCustomReferenceFile
            //
            this.m_rbCustomReferenceFile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbCustomReferenceFile.Location = new System.Drawing.Point(8, 64);
            this.m_rbCustomReferenceFile.Name = "m_rbCustomReferenceFile";
            this.m_rbCustomReferenceFile.Size = new System.Drawing.Size(64, 24);
            this.m_rbCustomReferenceFile.TabIndex = 5;
            this.m_rbCustomReferenceFile.Text = "Custom";   
            this.m_textLocalizer.SetTextID(this.m_rbCustomReferenceFile, "ID_PP_RB_CUSTOM");         
            this.m_rbCustomReferenceFile.CheckedChanged += new System.EventHandler(this.m_rbCustomReferenceFile_CheckedChanged);
            //
            // m_tabPageUpdateOptions1
            //
            this.m_tabPageUpdateOptions1.Controls.Add(this.m_gbTechnicalDescription);
            this.m_tabPageUpdateOptions1.Location = new System.Drawing.Point(4, 22);
            this.m_tabPageUpdateOptions1.Name = "m_tabPageUpdateOptions1";
            this.m_tabPageUpdateOptions1.Size = new System.Drawing.Size(408, 192);
            this.m_tabPageUpdateOptions1.TabIndex = 3;
            this.m_tabPageUpdateOptions1.Text = "Description";            
            this.m_textLocalizer.SetTextID(this.m_tabPageUpdateOptions1, "ID_PP_TP_DESC");
            // 
            // m_gbTechnicalDescription
            // 
            this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionReplace);
            this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionConcat);
            this.m_gbTechnicalDescription.Controls.Add(this.m_rbTechnicalDescriptionKeep);
            this.m_gbTechnicalDescription.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_gbTechnicalDescription.Location = new System.Drawing.Point(8, 8);
            this.m_gbTechnicalDescription.Name = "m_gbTechnicalDescription";
            this.m_gbTechnicalDescription.Size = new System.Drawing.Size(200, 144);
            this.m_gbTechnicalDescription.TabIndex = 2;
            this.m_gbTechnicalDescription.TabStop = false;
            this.m_gbTechnicalDescription.Text = "Technical Description";
            this.m_textLocalizer.SetTextID(this.m_gbTechnicalDescription, "ID_PP_GB_TECH_DESC");            
            // 
            // m_rbTechnicalDescriptionReplace
            //
            this.m_rbTechnicalDescriptionReplace.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbTechnicalDescriptionReplace.Location = new System.Drawing.Point(16, 104);
            this.m_rbTechnicalDescriptionReplace.Name = "m_rbTechnicalDescriptionReplace";
            this.m_rbTechnicalDescriptionReplace.TabIndex = 4;
            this.m_rbTechnicalDescriptionReplace.Text = "Replace";
            this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionReplace, "ID_PP_RB_REPLACE");            
            // 
            // m_rbTechnicalDescriptionConcat
            // 
            this.m_rbTechnicalDescriptionConcat.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbTechnicalDescriptionConcat.Location = new System.Drawing.Point(16, 64);
            this.m_rbTechnicalDescriptionConcat.Name = "m_rbTechnicalDescriptionConcat";
            this.m_rbTechnicalDescriptionConcat.TabIndex = 3;
            this.m_rbTechnicalDescriptionConcat.Text = "Concat";            
            this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionConcat, "ID_PP_RB_CONCAT");            
            // 
            // m_rbTechnicalDescriptionKeep
            // 
            this.m_rbTechnicalDescriptionKeep.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_rbTechnicalDescriptionKeep.Location = new System.Drawing.Point(16, 24);
            this.m_rbTechnicalDescriptionKeep.Name = "m_rbTechnicalDescriptionKeep";
            this.m_rbTechnicalDescriptionKeep.TabIndex = 2;
            this.m_rbTechnicalDescriptionKeep.Text = "Keep";            
            this.m_textLocalizer.SetTextID(this.m_rbTechnicalDescriptionKeep, "ID_PP_RB_KEEP");            
            // 
            // m_openFileDialog
            // 
            this.m_openFileDialog.CheckFileExists = false;
            this.m_openFileDialog.Filter = "*.xml|*.xml";
            // 
            // m_folderBrowserDialog
            // 
            this.m_folderBrowserDialog.Description = "Choose a folder :";
            this.m_folderBrowserDialog.ShowNewFolderButton = false;
            // 
            // m_textLocalizer
            // 
            this.m_textLocalizer.HostingControl = this;
            this.m_textLocalizer.LocalizerName = "ResourceMgr";
            this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
            // 
            // PropertyPanel
            // 
            this.Controls.Add(this.m_tabControl);
            this.Name = "PropertyPanel";
            this.Controls.SetChildIndex(this.paneHeader, 0);
            this.Controls.SetChildIndex(this.m_tabControl, 0);            
            this.m_tabControl.ResumeLayout(false);
            this.m_tabPageGeneral.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.m_tabPageFileLocation.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.m_tabPageUpdate.ResumeLayout(false);
            this.m_gbReferenceFile.ResumeLayout(false);
            this.m_tabPageUpdateOptions1.ResumeLayout(false);
            this.m_gbTechnicalDescription.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Copies every stored setting into its control. InitializeComponent must have run first.
        /// </summary>
        private void InitData()
        {            
            this.m_tbTracesDir.Text = this.m_iCWMBuilder.ActiveProperties.TracesDirectory;          
            this.m_tbDefaultSourceFolder.Text = this.m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath;
            this.m_tbParameterFile.Text = this.m_iCWMBuilder.ActiveProperties.ParameterFile;
            
            // In DEFAULT mode the stored ReferenceFile is the default path. Otherwise the stored
            // file goes to the custom box, and the default box gets a path built from parts; for
            // example ReferenceFilesPath "D:\ref", ActiveDatabase "ORA" and UniverseName "Sales"
            // give "D:\ref\ORA_Sales.xml".
            if (m_iCWMBuilder.ActiveProperties.ReferenceFileType.Equals(BuildProperties.tReferenceFileType.DEFAULT))
            {
                this.m_rbDefaultReferenceFile.Checked = true;
                this.m_rbCustomReferenceFile.Checked = false;
                this.m_tbDefaultReferenceFile.Text = m_iCWMBuilder.ActiveProperties.ReferenceFile;
                this.m_tbCustomReferenceFile.Text = "";
            }
            else
            {
                this.m_rbDefaultReferenceFile.Checked = false;
                // Checking Custom fires m_rbCustomReferenceFile_CheckedChanged, which makes the
                // custom box editable and enables its browse button.
                this.m_rbCustomReferenceFile.Checked = true;
                this.m_tbDefaultReferenceFile.Text = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath +
                    "\\" + m_iCWMBuilder.ActiveProperties.ActiveDatabase + 
                    "_" + m_iCWMBuilder.ActiveProperties.UniverseName + 
                    ".xml";
                this.m_tbCustomReferenceFile.Text = m_iCWMBuilder.ActiveProperties.ReferenceFile;
            }

            // Any value other than the three named ones selects Concat, the same as CONCAT.
            switch( m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription )
            {
                case CWMDocument.eOptionTechnicalDescription.KEEP:
                    this.m_rbTechnicalDescriptionKeep.Checked = true;
                    break;
                case CWMDocument.eOptionTechnicalDescription.CONCAT:
                    this.m_rbTechnicalDescriptionConcat.Checked = true;
                    break;
                case CWMDocument.eOptionTechnicalDescription.REPLACE:
                    this.m_rbTechnicalDescriptionReplace.Checked = true;
                    break;
                default:
                    this.m_rbTechnicalDescriptionConcat.Checked = true;
                    break;
            }
        }

		/// <summary>
		/// Returns false when a field failed its check, true once every value has been written.
		/// </summary>
		public override bool OnApply()
		{
			return this.apply();
		}

		/// <summary>
		/// Moves the tab control inside the pane; the designer puts it at (8, 24), below the
		/// header.
		/// </summary>
		public void setLocationTabControl( int x, int y )
		{
			this.m_tabControl.Location = new System.Drawing.Point( x, y );	
		}

        /// <summary>
        /// Validates and stores in order and returns false at the first bad field. Values checked
        /// before that field are already written to ActiveProperties.
        /// </summary>
        private bool apply()
        {
            // Directory.Exists returns false for empty or malformed text instead of throwing, so
            // such input reaches the message.
            if (!Directory.Exists(this.m_tbTracesDir.Text))
            {
                MessageBox.Show( BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ResourceMgr.ID_ERROR_PP_TRACES_DIR, 
                                    System.Windows.Forms.Application.ProductName, 
                                    MessageBoxButtons.OK,
                                    System.Windows.Forms.MessageBoxIcon.Exclamation);
                this.m_tbTracesDir.Focus();
                return false;
            }
            else
            {
                this.m_iCWMBuilder.ActiveProperties.TracesDirectory = this.m_tbTracesDir.Text;
            }

            if(!Directory.Exists(m_tbDefaultSourceFolder.Text))
            {
                MessageBox.Show(BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ResourceMgr.ID_ERROR_PP_XML_SRC_DIR, 
                                System.Windows.Forms.Application.ProductName, 
                                MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                m_tbDefaultSourceFolder.Focus();
                return false;
            }
            else
            {
                m_iCWMBuilder.ActiveProperties.Configuration.SourceFilesPath = m_tbDefaultSourceFolder.Text;
            }

            // Directory.GetParent is called only on non-blank text, so blank or whitespace-only
            // input goes straight to the error path. A bare root such as "C:\" also gives null and
            // is rejected, and so is a path holding characters that no path may hold. The parameter
            // file itself need not exist; only its folder is checked.
            DirectoryInfo dirInfo = null;
            try
            {
                dirInfo = this.m_tbParameterFile.Text.Trim().Length != 0 ? Directory.GetParent(this.m_tbParameterFile.Text) : null;
            }
            catch (ArgumentException)
            {
                // dirInfo stays null, so the message below is shown.
            }
            catch (NotSupportedException)
            {
                // A colon past the drive: the same message.
            }
            if (dirInfo == null || !dirInfo.Exists)
            {
                MessageBox.Show(BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ResourceMgr.ID_ERROR_PP_XML_PARAM_PARENT_DIR, 
                                System.Windows.Forms.Application.ProductName, 
                                MessageBoxButtons.OK, 
                                System.Windows.Forms.MessageBoxIcon.Exclamation);
                m_tbParameterFile.Focus();
                return false;
            }
            else
            {
                this.m_iCWMBuilder.ActiveProperties.ParameterFile = this.m_tbParameterFile.Text;          
            }

            // Outside update mode the reference and description controls are ignored, even though
            // they still hold values.
            if (m_iCWMBuilder.ActiveProperties.ActionType == BuildProperties.tActionType.UPDATE)
            {              
                // When the choice is disabled, by enableReferenceFile(false) or with its group,
                // the stored reference file and its type are left as they were. The description
                // option below is still saved.
                if (m_rbCustomReferenceFile.Enabled)
                {
                    // Only a custom file must exist. The default path is saved without a check, as
                    // shown in its read-only box.
                    if (this.m_rbCustomReferenceFile.Checked)
                    {
                        if (!File.Exists(this.m_tbCustomReferenceFile.Text))
                        {
                            MessageBox.Show(BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI.ResourceMgr.ID_ERROR_PP_REF_FILE, 
                                            System.Windows.Forms.Application.ProductName, 
                                            MessageBoxButtons.OK, 
                                            System.Windows.Forms.MessageBoxIcon.Exclamation);
                            this.m_tbCustomReferenceFile.Focus();
                            return false;
                        }
                        else
                        {
                            this.m_iCWMBuilder.ActiveProperties.ReferenceFile = this.m_tbCustomReferenceFile.Text;
                            this.m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.CUSTOM;
                        }
                    }
                    else
                    {
                        this.m_iCWMBuilder.ActiveProperties.ReferenceFile = this.m_tbDefaultReferenceFile.Text;
                        this.m_iCWMBuilder.ActiveProperties.ReferenceFileType = BuildProperties.tReferenceFileType.DEFAULT;
                    }      
				}

                // Replace is saved whenever Keep and Concat are both unchecked.
                if (this.m_rbTechnicalDescriptionKeep.Checked)
                {
                    this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.KEEP;
                }
                else if (this.m_rbTechnicalDescriptionConcat.Checked)
                {
                    this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.CONCAT;
                }
                else
                {
                    this.m_iCWMBuilder.ActiveProperties.OptionTechnicalDescription = CWMDocument.eOptionTechnicalDescription.REPLACE;
                }
            }
            return true;
        }

        /// <summary>
        /// Changes only the displayed default path. ActiveProperties gets it at the next apply, and
        /// only if Default is selected in update mode.
        /// </summary>
        public void updateDefaultReferenceFile(string sz_DefaultReferenceFile)
        {
            this.m_tbDefaultReferenceFile.Text = sz_DefaultReferenceFile;
        }

        /// <summary>
        /// Reads the controls, not ActiveProperties, so it returns the current, unapplied choice;
        /// the custom text is returned without any existence check.
        /// </summary>
        public string getReferenceFile()
        {
            if (m_rbCustomReferenceFile.Checked)
            {
                return m_tbCustomReferenceFile.Text;                
            }
            else
            {
                return m_tbDefaultReferenceFile.Text;
            }
        }

        /// <summary>
        /// When enabling, the custom box and its browse button follow the current radio choice.
        /// When disabling, both radio buttons are disabled, the browse button is disabled and the
        /// custom box is made read-only, whatever is selected.
        /// </summary>
        public void enableReferenceFile(bool bEnabled)
        {
            m_rbDefaultReferenceFile.Enabled = bEnabled;
            m_rbCustomReferenceFile.Enabled = bEnabled;
            // The browse button is enabled only when the panel is enabled and Default is not
            // checked.
            m_bCustomReferenceFile.Enabled = bEnabled && !m_rbDefaultReferenceFile.Checked;
            if (bEnabled)
            {
                if (m_rbDefaultReferenceFile.Checked)
                {
                    m_tbCustomReferenceFile.ReadOnly = true;
                }
                else
                {
                    m_tbCustomReferenceFile.ReadOnly = false;
                }
            }
            else
            {
                m_tbCustomReferenceFile.ReadOnly = true;
            }
        }

        /// <summary>
        /// Disabling the group also disables its radio buttons, but apply still reads their Checked
        /// state and saves the option.
        /// </summary>
        public void enableUpdateOptions(bool bEnabled)
        {
            m_gbTechnicalDescription.Enabled = bEnabled;
        }

        /// <summary>
        /// Opens the folder dialog on the current folder only if that folder exists; otherwise it
        /// starts with no selection.
        /// </summary>
        private void m_bDefaultSourceFolder_Click(object sender, System.EventArgs e)
        {
            if(Directory.Exists(this.m_tbDefaultSourceFolder.Text))
            {
                this.m_folderBrowserDialog.SelectedPath = m_tbDefaultSourceFolder.Text;
            }
            else
            {
                // The folder dialog is shared with the traces button, so SelectedPath is reset
                // here; without this the other button's last folder would show.
                m_folderBrowserDialog.SelectedPath = "";
            }

            m_folderBrowserDialog.ShowDialog( this );

            // On Cancel SelectedPath keeps the preset value, so the box is left as it was: the
            // same existing folder, or unchanged text when the preset was empty.
            if( m_folderBrowserDialog.SelectedPath.Length != 0 )
            {
                this.m_tbDefaultSourceFolder.Text = m_folderBrowserDialog.SelectedPath;
            }
        }

        private void m_bParameterFile_Click(object sender, System.EventArgs e)
        {
            // The parameter and custom reference buttons share one dialog, so each sets its own
            // start folder. Only OK copies the file name, so a FileName left over from the other
            // button is never returned on Cancel.
            this.m_openFileDialog.InitialDirectory = m_iCWMBuilder.ActiveProperties.Configuration.ParamFilesPath;
            if( this.m_openFileDialog.ShowDialog( this ) == DialogResult.OK && this.m_openFileDialog.FileName.Length != 0 )
            {
                this.m_tbParameterFile.Text = m_openFileDialog.FileName;
            }
        }

        /// <summary>
        /// The shared dialog has CheckFileExists off, so a name that does not exist can be typed
        /// here; apply then rejects it through File.Exists.
        /// </summary>
        private void m_bCustomReferenceFile_Click(object sender, System.EventArgs e)
        {			
            this.m_openFileDialog.InitialDirectory = m_iCWMBuilder.ActiveProperties.Configuration.ReferenceFilesPath;
            if( this.m_openFileDialog.ShowDialog( this ) == DialogResult.OK && this.m_openFileDialog.FileName.Length != 0 )
            {
                this.m_tbCustomReferenceFile.Text = m_openFileDialog.FileName;
            }
        }

        /// <summary>
        /// Same pattern as m_bDefaultSourceFolder_Click, for the traces folder.
        /// </summary>
        private void m_bTracesDir_Click(object sender, System.EventArgs e)
        {
            if( Directory.Exists( this.m_tbTracesDir.Text ) )
            {
                this.m_folderBrowserDialog.SelectedPath = m_tbTracesDir.Text;
            }
            else
            {
                m_folderBrowserDialog.SelectedPath = "";
            }

            // Any result is accepted. Only an empty SelectedPath leaves the box unchanged.
            m_folderBrowserDialog.ShowDialog( this );

            if( m_folderBrowserDialog.SelectedPath.Length != 0 )
            {
                this.m_tbTracesDir.Text = m_folderBrowserDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Runs both when Custom is checked and when it is cleared by clicking Default, so the
        /// custom box's read-only state and the browse button follow the choice.
        /// </summary>
        private void m_rbCustomReferenceFile_CheckedChanged(object sender, System.EventArgs e)
        {
            if( this.m_rbCustomReferenceFile.Checked )
            {
                m_tbCustomReferenceFile.ReadOnly = false;
                this.m_bCustomReferenceFile.Enabled = true;
            }
            else
            {
                m_tbCustomReferenceFile.ReadOnly = true;
                this.m_bCustomReferenceFile.Enabled = false;
            }
        }
	}	
}
