using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BusinessObjects.Bridges.Common.DesignerSdkWrapper;
using BusinessObjects.Bridges.PluginInterface;
using BusinessObjects.Bridges.Plugin.Common.Tools;
using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// The check tree of the build page, narrowed to the left half, beside the classes and
	/// objects of the universe being updated.
	/// </summary>
	public class UpdateUniverseChooseElementsPage : BuildUniverseChooseElementsPage
	{
		#region Members

		private IDesignerSdkWrapper m_iDesignerWrapper;

		private System.Windows.Forms.GroupBox m_gbBO;
		private System.Windows.Forms.TreeView m_tvBO;
		/// <summary>
		/// Separate from the base class localizer; it sets only the texts given below.
		/// </summary>
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Separate from the base class container. Each class disposes only its own container.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructor and Destructor

		/// <summary>
		/// The base constructor has made the CWM controls and set its own titles; the update
		/// titles are set over them here, the COM one after InitializeComponent.
		/// </summary>
		public UpdateUniverseChooseElementsPage(IDesignerSdkWrapper iDesignerWrapper, UniverseBuilder iCWMBuilder, tModePluginBuilder mode)
			: base(iCWMBuilder, mode)
		{
			m_iDesignerWrapper = iDesignerWrapper;

			InitializeComponent();

			#region switch mode
			switch(mode)
			{
				case tModePluginBuilder.typeGUI:
					break;
				case tModePluginBuilder.typeCOM:
					m_titleLabel.Text = ResourceMgr.ID_UUCEP_TITLELABEL_COM;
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
			this.m_gbBO = new System.Windows.Forms.GroupBox();
			this.m_tvBO = new System.Windows.Forms.TreeView();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			this.m_gbCWM.SuspendLayout();
			this.m_gbBO.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Text = "Universe update - Step 2/4";
			this.m_textLocalizer.SetTextID(this.m_titleLabel, "ID_UUCEP_TITLELABEL_NET");
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Text = "Choose the tables and columns to update the universe with, then click Next.";
			this.m_textLocalizer.SetTextID(this.m_subtitleLabel, "ID_UUCEP_SUBTITLELABEL");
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
			this.m_gbCWM.Name = "m_gbCWM";
			this.m_gbCWM.Size = new System.Drawing.Size(236, 232);
			// 
			// m_tvCWM
			// 
			this.m_tvCWM.Name = "m_tvCWM";
			this.m_tvCWM.Size = new System.Drawing.Size(220, 200);
			// 
			// m_gbBO
			// 
			this.m_gbBO.Controls.Add(this.m_tvBO);
			this.m_gbBO.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_gbBO.Location = new System.Drawing.Point(252, 72);
			this.m_gbBO.Name = "m_gbBO";
			this.m_gbBO.Size = new System.Drawing.Size(236, 232);
			this.m_gbBO.TabIndex = 6;
			this.m_gbBO.TabStop = false;
			this.m_gbBO.Text = "Universe elements :";
			this.m_textLocalizer.SetTextID(this.m_gbBO, "ID_UUCEP_GB_BO");
			// 
			// m_tvBO
			// 
			this.m_tvBO.HideSelection = false;
			this.m_tvBO.Location = new System.Drawing.Point(8, 24);
			this.m_tvBO.Name = "m_tvBO";
			this.m_tvBO.Size = new System.Drawing.Size(220, 200);
			this.m_tvBO.TabIndex = 0;
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// UpdateUniverseChooseElementsPage
			// 
			this.Controls.Add(this.m_gbBO);
			this.Name = "UpdateUniverseChooseElementsPage";
			this.Controls.SetChildIndex(this.m_gbCWM, 0);
			this.Controls.SetChildIndex(this.m_headerPanel, 0);
			this.Controls.SetChildIndex(this.m_headerSeparator, 0);
			this.Controls.SetChildIndex(this.m_titleLabel, 0);
			this.Controls.SetChildIndex(this.m_subtitleLabel, 0);
			this.Controls.SetChildIndex(this.m_headerPicture, 0);
			this.Controls.SetChildIndex(this.m_gbBO, 0);
			this.m_gbCWM.ResumeLayout(false);
			this.m_gbBO.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region OnWizard Methods

		/// <summary>
		/// The base class loads and fills the CWM tree. The universe's tree is loaded only while
		/// the builder holds none (choosing another universe empties it), then shown again.
		/// Next is the base class's: it stores the checks of the CWM tree.
		/// </summary>
		protected override bool OnSetActive()
		{
			if(!base.OnSetActive())
				return false;

			if (m_iCWMBuilder.BOTreeDataObject.ChildNodes.Count == 0)
			{
				if (!runJob(new Job.FunctionToThread(this.loadBOTree), "LoadBO"))
					m_iCWMBuilder.BOTreeDataObject.ChildNodes.Clear();
			}

			fillTree(m_tvBO, m_iCWMBuilder.BOTreeDataObject);

			return true;
		}

		#endregion

		#region Private Methods

		private void loadBOTree()
		{
			m_iCWMBuilder.loadBOTree(m_iDesignerWrapper);
		}

		#endregion
	}
}
