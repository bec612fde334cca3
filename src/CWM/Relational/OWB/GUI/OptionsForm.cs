using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.UniverseBuilderInterface;

namespace BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.GUI
{
	/// <summary>
	/// Dialog holding the options panel. OK closes it only once the panel has accepted and stored
	/// its values; Cancel closes it and leaves the build properties as they were.
	/// </summary>
	public class OptionsForm : System.Windows.Forms.Form
	{
		private PropertyPanel m_propertyPanel;
		private System.Windows.Forms.Button m_bOK;
		private System.Windows.Forms.Button m_bCancel;
		private BusinessObjects.Forms.TextLocalizer m_textLocalizer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The panel takes the builder, so it is made here, before InitializeComponent places it.
		/// </summary>
		public OptionsForm(UniverseBuilder iCWMBuilder)
		{
			m_propertyPanel = new PropertyPanel(iCWMBuilder);

			//
			// Required for Windows Form Designer support
			//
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
			this.m_bOK = new System.Windows.Forms.Button();
			this.m_bCancel = new System.Windows.Forms.Button();
			this.m_textLocalizer = new BusinessObjects.Forms.TextLocalizer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).BeginInit();
			this.SuspendLayout();
			// 
			// m_propertyPanel
			// 
			this.m_propertyPanel.Location = new System.Drawing.Point(8, 8);
			this.m_propertyPanel.Name = "m_propertyPanel";
			this.m_propertyPanel.Size = new System.Drawing.Size(432, 250);
			this.m_propertyPanel.TabIndex = 0;
			// 
			// m_bOK
			// 
			this.m_bOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bOK.Location = new System.Drawing.Point(284, 266);
			this.m_bOK.Name = "m_bOK";
			this.m_bOK.Size = new System.Drawing.Size(75, 23);
			this.m_bOK.TabIndex = 1;
			this.m_bOK.Text = "OK";
			this.m_textLocalizer.SetTextID(this.m_bOK, "ID_OF_BT_OK");
			this.m_bOK.Click += new System.EventHandler(this.m_bOK_Click);
			// 
			// m_bCancel
			// 
			this.m_bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_bCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_bCancel.Location = new System.Drawing.Point(365, 266);
			this.m_bCancel.Name = "m_bCancel";
			this.m_bCancel.Size = new System.Drawing.Size(75, 23);
			this.m_bCancel.TabIndex = 2;
			this.m_bCancel.Text = "Cancel";
			this.m_textLocalizer.SetTextID(this.m_bCancel, "ID_OF_BT_CANCEL");
			// 
			// m_textLocalizer
			// 
			this.m_textLocalizer.HostingControl = this;
			this.m_textLocalizer.LocalizerName = "ResourceMgr";
			this.m_textLocalizer.LocalizerType = "BusinessObjects.Bridges.Plugin.CWM.Relational.OWB.ResourceMgrLocalizer";
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.m_bOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.m_bCancel;
			this.ClientSize = new System.Drawing.Size(448, 297);
			this.Controls.Add(this.m_bCancel);
			this.Controls.Add(this.m_bOK);
			this.Controls.Add(this.m_propertyPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OptionsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.m_textLocalizer.SetTextID(this, "ID_OF_TITLE");
			((System.ComponentModel.ISupportInitialize)(this.m_textLocalizer)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Public Methods

		public void updateDefaultReferenceFile(string sz_DefaultReferenceFile)
		{
			m_propertyPanel.updateDefaultReferenceFile(sz_DefaultReferenceFile);
		}

		public void enableReferenceFile(bool bEnabled)
		{
			m_propertyPanel.enableReferenceFile(bEnabled);
		}

		public void enableUpdateOptions(bool bEnabled)
		{
			m_propertyPanel.enableUpdateOptions(bEnabled);
		}

		#endregion

		#region OnClick Methods

		/// <summary>
		/// The panel shows its own message and focuses the field at fault when it refuses, so the
		/// dialog then simply stays open.
		/// </summary>
		private void m_bOK_Click(object sender, System.EventArgs e)
		{
			if (m_propertyPanel.OnApply())
			{
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#endregion
	}
}
