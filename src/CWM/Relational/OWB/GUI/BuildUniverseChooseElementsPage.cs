using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.Windows.Forms.Wizard;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.GUI;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Wizard page where the user checks the tables and columns of the active database to put in
	/// the universe. The checks are kept in the builder's CWM tree data object.
	/// </summary>
	public class BuildUniverseChooseElementsPage : InteriorWizardPage
	{
		#region Members

		protected UniverseBuilder m_iCWMBuilder;

		protected System.Windows.Forms.GroupBox m_gbCWM;
		protected System.Windows.Forms.TreeView m_tvCWM;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// The title is changed only in COM mode, and only after InitializeComponent, so the
		/// designer title is not written over it.
		/// </summary>
		public BuildUniverseChooseElementsPage(UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
		{
			m_iCWMBuilder = iCWMBuilder;

			InitializeComponent();

			#region switch mode
			switch(mode)
			{
				case tModePluginBuilder.typeGUI:
					break;
				case tModePluginBuilder.typeCOM:
					m_titleLabel.Text = ResourceMgr.ID_BUCEP_TITLELABEL_COM;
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
			this.m_gbCWM = new System.Windows.Forms.GroupBox();
			this.m_tvCWM = new System.Windows.Forms.TreeView();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_gbCWM.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe creation - Step 1/3";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_BUCEP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose the tables and columns to put in the universe, then click Next.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_BUCEP_SUBTITLELABEL");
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
			// m_gbCWM
			// 
			this.m_gbCWM.Controls.Add(this.m_tvCWM);
			this.m_gbCWM.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbCWM.Location = new System.Drawing.Point(8, 72);
			this.m_gbCWM.Name = "m_gbCWM";
			this.m_gbCWM.Size = new System.Drawing.Size(480, 232);
			this.m_gbCWM.TabIndex = 5;
			this.m_gbCWM.TabStop = false;
			this.m_gbCWM.Text = "Database elements :";
			this.m_textLocalizer.SetTextID(this.m_gbCWM, "ID_BUCEP_GB_CWM");
			// 
			// m_tvCWM
			// 
			this.m_tvCWM.CheckBoxes = true;
			this.m_tvCWM.HideSelection = false;
			this.m_tvCWM.Location = new System.Drawing.Point(8, 24);
			this.m_tvCWM.Name = "m_tvCWM";
			this.m_tvCWM.Size = new System.Drawing.Size(464, 200);
			this.m_tvCWM.TabIndex = 0;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// BuildUniverseChooseElementsPage
			// 
			this.Controls.Add(this.m_gbCWM);
			this.Name = "BuildUniverseChooseElementsPage";
			this.Controls.SetChildIndex(this.m_gbCWM, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.m_gbCWM.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region OnWizard Methods

		/// <summary>
		/// The CWM tree is loaded only while the builder holds none (a new CWM file or universe
		/// empties it); the check tree is refilled from it on every activation.
		/// </summary>
		protected override bool OnSetActive()
		{
			// call the base class
			if(!base.OnSetActive())
				return false;

			// set the wizard buttons
			Wizard.SetWizardButtons(WizardButton.Back | WizardButton.Next);

			if (m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Count == 0)
			{
				// A failed or cancelled load may leave part of the tree: drop it, so the next
				// activation loads it again.
				if (!runJob(new Job.FunctionToThread(m_iCWMBuilder.loadCWMTree), "LoadCWM"))
					m_iCWMBuilder.CWMTreeDataObject.ChildNodes.Clear();
			}

			fillTree(m_tvCWM, m_iCWMBuilder.CWMTreeDataObject);

			return true;
		}

		/// <summary>
		/// The checks are stored whatever the outcome; the page stays put while no table is
		/// checked.
		/// </summary>
		protected override string OnWizardNext()
		{
			if (!saveCWMTree())
			{
				MessageBox.Show(ResourceMgr.ID_ERROR_BUCEP_NO_TABLE,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				m_tvCWM.Focus();
				return null;
			}

			return "";
		}

		#endregion

		#region Protected Methods

		/// <summary>
		/// Runs the function on a worker thread behind the modal progress dialog. Shows the job's
		/// error, if any. Returns true only when the job ended successfully.
		/// </summary>
		protected bool runJob(Job.FunctionToThread function, string szThreadName)
		{
			bool result;

			ProgressDialog dlg = new ProgressDialog(function, szThreadName);
			result = (dlg.ShowDialog(this) == DialogResult.OK);
			if (dlg.Error.Length != 0)
			{
				MessageBox.Show(dlg.Error,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				result = false;
			}
			dlg.Dispose();

			return result;
		}

		/// <summary>
		/// One node per child of the root tree data object (a table or class), with one child node
		/// per column or object. Each node carries its tree data object in Tag and shows its
		/// Checked state.
		/// </summary>
		protected void fillTree(TreeView treeView, TreeDataObject root)
		{
			treeView.BeginUpdate();
			treeView.Nodes.Clear();
			foreach (TreeDataObject table in root.ChildNodes)
			{
				TreeNode tableNode = new TreeNode(table.Name);
				tableNode.Tag = table;
				tableNode.Checked = table.Checked;
				foreach (TreeDataObject column in table.ChildNodes)
				{
					TreeNode columnNode = new TreeNode(column.Name);
					columnNode.Tag = column;
					columnNode.Checked = column.Checked;
					tableNode.Nodes.Add(columnNode);
				}
				treeView.Nodes.Add(tableNode);
			}
			treeView.ExpandAll();
			treeView.EndUpdate();
		}

		/// <summary>
		/// Stores the check of every table and column node into its tree data object. Returns
		/// false when no table node is checked.
		/// </summary>
		protected bool saveCWMTree()
		{
			bool bTableChecked = false;

			foreach (TreeNode tableNode in m_tvCWM.Nodes)
			{
				TreeDataObject table = (TreeDataObject)tableNode.Tag;
				table.Checked = tableNode.Checked;
				if (tableNode.Checked)
					bTableChecked = true;

				foreach (TreeNode columnNode in tableNode.Nodes)
				{
					TreeDataObject column = (TreeDataObject)columnNode.Tag;
					column.Checked = columnNode.Checked;
				}
			}

			return bTableChecked;
		}

		#endregion
	}
}
