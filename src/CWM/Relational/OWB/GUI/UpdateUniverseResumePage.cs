/*
 * Shows a read-only property grid summing up the settings held in the builder's ActiveProperties.
 * The constructor only keeps the builder and lays out the controls. Each time the page becomes
 * active, InitData builds a new PropertyTable from the current properties, adding one read-only
 * row per setting through addRow, and hands it to the grid. Row names, categories and descriptions
 * are ResourceMgr texts read at that moment, so they follow the current UI culture.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid;
using BusinessObjects.Bridges.PluginInterface;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Last page of the update wizards: a read-only summary of the settings the update will use.
	/// </summary>
	public class UpdateUniverseResumePage : InteriorWizardPage
	{
		/// <summary>
		/// Only read here; this page never writes to the builder.
		/// </summary>
		private UniverseBuilder m_iCWMBuilder;

		/// <summary>
		/// Replaced by a new table on each InitData, so rows from an earlier activation never pile
		/// up.
		/// </summary>
		private BusinessObjects.Bridges.Common.Windows.Forms.PropertyGrid.PropertyTable m_table;
		private System.Windows.Forms.GroupBox m_gbResume;
		private System.Windows.Forms.PropertyGrid m_pgUpdateProperties;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Only typeCOM changes the title, after InitializeComponent has applied the designer one.
		/// </summary>
		public UpdateUniverseResumePage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;

			InitializeComponent();

			#region switch mode
			switch(mode)
			{
				case tModePluginBuilder.typeGUI:
					break;
				case tModePluginBuilder.typeCOM:
					m_titleLabel.Text = ResourceMgr.ID_UURP_TITLELABEL_COM;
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
			this.m_gbResume = new System.Windows.Forms.GroupBox();
			this.m_pgUpdateProperties = new System.Windows.Forms.PropertyGrid();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_gbResume.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 4/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UURP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Verify the information below and click Finish to start the universe update.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UURP_SUBTITLELABEL");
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
			// m_gbResume
			// 
			this.m_gbResume.Controls.Add(this.m_pgUpdateProperties);
			this.m_gbResume.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbResume.Location = new System.Drawing.Point(8, 72);
			this.m_gbResume.Name = "m_gbResume";
			this.m_gbResume.Size = new System.Drawing.Size(480, 232);
			this.m_gbResume.TabIndex = 5;
			this.m_gbResume.TabStop = false;
			this.m_gbResume.Text = "Universe update settings summary :";
			this.m_textLocalizer.SetTextID(this.m_gbResume, "ID_UURP_GB_RESUME");
			// 
			// m_pgUpdateProperties
			// 
			this.m_pgUpdateProperties.CommandsVisibleIfAvailable = true;
			this.m_pgUpdateProperties.LargeButtons = false;
			this.m_pgUpdateProperties.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.m_pgUpdateProperties.Location = new System.Drawing.Point(8, 24);
			this.m_pgUpdateProperties.Name = "m_pgUpdateProperties";
			this.m_pgUpdateProperties.PropertySort = System.Windows.Forms.PropertySort.Categorized;
			this.m_pgUpdateProperties.Size = new System.Drawing.Size(464, 200);
			this.m_pgUpdateProperties.TabIndex = 0;
			this.m_pgUpdateProperties.ToolbarVisible = false;
			this.m_pgUpdateProperties.ViewBackColor = System.Drawing.SystemColors.Window;
			this.m_pgUpdateProperties.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UpdateUniverseResumePage
			// 
			this.Controls.Add(this.m_gbResume);
			this.Name = "UpdateUniverseResumePage";
			this.Controls.SetChildIndex(this.m_gbResume, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.m_gbResume.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Last page: Back and Finish. The summary is built again on every activation, so it
		/// follows what the earlier pages changed.
		/// </summary>
		protected override bool OnSetActive()
		{
			// call the base class
			if(!base.OnSetActive()) 
				return false;

			// set the wizard buttons
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Finish);

			InitData();

			return true;
		}

		/// <summary>
		/// Each row's value is stored under its spec name, and every row is made read-only.
		/// </summary>
		private void InitData()
		{
			// Repaints the hosting form before the table is rebuilt; a page not yet placed in a
			// form skips this.
			if(ParentForm != null)
				ParentForm.Refresh();

			BuildProperties properties = m_iCWMBuilder.ActiveProperties;
			m_table = new PropertyTable();

			// Universe
			String UniverseGroup = ResourceMgr.ID_UURP_PG_UNV_GRP;
			// The row name doubles as the key its value is stored under, so two rows whose labels
			// read the same in a language would share one key.
			addRow(ResourceMgr.ID_UURP_PG_UNV_FILE, UniverseGroup, ResourceMgr.ID_UURP_PG_UNV_FILE_DESC, properties.UniverseFile);

			// Source
			String SourceGroup = ResourceMgr.ID_UURP_PG_SOURCE_GRP;
			addRow(ResourceMgr.ID_UURP_PG_CWM_FILE, SourceGroup, ResourceMgr.ID_UURP_PG_CWM_FILE_DESC, properties.CWMFile);
			addRow(ResourceMgr.ID_UURP_PG_DATABASE, SourceGroup, ResourceMgr.ID_UURP_PG_DATABASE_DESC, properties.ActiveDatabase);

			// Update options
			String UpdateGroup = ResourceMgr.ID_UURP_PG_UPDATE_GRP;
			addRow(ResourceMgr.ID_UURP_PG_REF_FILE, UpdateGroup, ResourceMgr.ID_UURP_PG_REF_FILE_DESC, properties.ReferenceFile);
			// The option is shown by its enum member name, such as CONCAT, not by a localized
			// text.
			addRow(ResourceMgr.ID_UURP_PG_TECH_DESC, UpdateGroup, ResourceMgr.ID_UURP_PG_TECH_DESC_DESC, properties.OptionTechnicalDescription.ToString());

			// Traces
			String TracesGroup = ResourceMgr.ID_UURP_PG_TRACES_GRP;
			addRow(ResourceMgr.ID_UURP_PG_TRACES, TracesGroup, ResourceMgr.ID_UURP_PG_TRACES_DESC, properties.TracesDirectory);

			// The grid receives an array holding just this one table, so the table's specs are
			// shown as the grid's properties.
			ArrayList carr = new ArrayList();
			carr.Add(m_table);
			m_pgUpdateProperties.SelectedObjects = carr.ToArray();
		}

		private void addRow(String name, String group, String description, String value)
		{
			PropertySpec spec = new PropertySpec(name, typeof(System.String), group, description);
			// ReadOnlyAttribute.Yes lets the grid show the value but not edit it.
			spec.Attributes = new Attribute[] { ReadOnlyAttribute.Yes };
			m_table.Properties.Add(spec);
			// Stores the value under the same name given to the spec just added, which is how the
			// table pairs a row with its value.
			m_table[name] = value;
		}
	}
}
