// Stand-in for the host's common wizard framework: a dialog that shows one page at a time with
// Back, Next, Finish and Cancel buttons, and the page classes the plug-in's pages derive from.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.Wizard
{
	/// <summary>
	/// The buttons a page asks the wizard to enable.
	/// </summary>
	[Flags]
	public enum WizardButton
	{
		Back				= 1,
		Next				= 2,
		Finish				= 4,
		Cancel				= 8,
		WizardButtonBack	= Back,
		WizardButtonNext	= Next
	}

	/// <summary>
	/// A page of a <see cref="WizardForm"/>.
	/// </summary>
	public class WizardPage : UserControl
	{
		/// <summary>
		/// Set by the wizard when the page is added to it.
		/// </summary>
		internal WizardForm m_Wizard;

		public WizardPage()
		{
			this.Size = new Size(497, 312);
		}

		/// <summary>
		/// The wizard holding this page.
		/// </summary>
		protected WizardForm Wizard
		{
			get { return m_Wizard; }
		}

		/// <summary>
		/// Called when the page becomes the active one.
		/// </summary>
		protected internal virtual bool OnSetActive()
		{
			return true;
		}

		/// <summary>
		/// Called on Next: "" goes to the next page, null stays here.
		/// </summary>
		protected internal virtual string OnWizardNext()
		{
			return "";
		}

		/// <summary>
		/// Called on Finish: true ends the wizard.
		/// </summary>
		protected internal virtual bool OnWizardFinish()
		{
			return true;
		}
	}

	/// <summary>
	/// An inner page: a white header band with a title, a subtitle and a picture, above an etched
	/// line; the page's own controls go from y = 64.
	/// </summary>
	public class InteriorWizardPage : WizardPage
	{
		protected Label			m_titleLabel;
		protected Label			m_subtitleLabel;
		protected Panel			m_headerPanel;
		protected PictureBox	m_headerPicture;
		protected Label			m_headerSeparator;

		public InteriorWizardPage()
		{
			this.m_headerPanel		= new Panel();
			this.m_titleLabel		= new Label();
			this.m_subtitleLabel	= new Label();
			this.m_headerPicture	= new PictureBox();
			this.m_headerSeparator	= new Label();
			this.SuspendLayout();
			// 
			// m_headerPanel
			// 
			this.m_headerPanel.BackColor = Color.White;
			this.m_headerPanel.Location = new Point(0, 0);
			this.m_headerPanel.Name = "m_headerPanel";
			this.m_headerPanel.Size = new Size(497, 58);
			this.m_headerPanel.TabIndex = 0;
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.BackColor = Color.White;
			this.m_titleLabel.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			this.m_titleLabel.Location = new Point(16, 8);
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Size = new Size(416, 16);
			this.m_titleLabel.TabIndex = 1;
			// 
			// m_subtitleLabel
			// 
			this.m_subtitleLabel.BackColor = Color.White;
			this.m_subtitleLabel.Location = new Point(32, 26);
			this.m_subtitleLabel.Name = "m_subtitleLabel";
			this.m_subtitleLabel.Size = new Size(400, 28);
			this.m_subtitleLabel.TabIndex = 2;
			// 
			// m_headerPicture
			// 
			this.m_headerPicture.BackColor = Color.White;
			this.m_headerPicture.Location = new Point(441, 5);
			this.m_headerPicture.Name = "m_headerPicture";
			this.m_headerPicture.Size = new Size(48, 48);
			this.m_headerPicture.SizeMode = PictureBoxSizeMode.CenterImage;
			this.m_headerPicture.TabIndex = 3;
			this.m_headerPicture.TabStop = false;
			// 
			// m_headerSeparator
			// 
			this.m_headerSeparator.BorderStyle = BorderStyle.Fixed3D;
			this.m_headerSeparator.Location = new Point(0, 58);
			this.m_headerSeparator.Name = "m_headerSeparator";
			this.m_headerSeparator.Size = new Size(497, 2);
			this.m_headerSeparator.TabIndex = 4;
			// 
			// InteriorWizardPage
			// 
			// The header controls are children of the page itself (derived pages reorder them with
			// Controls.SetChildIndex); added front to back, so the white panel lies behind them.
			this.Controls.Add(this.m_headerPicture);
			this.Controls.Add(this.m_subtitleLabel);
			this.Controls.Add(this.m_titleLabel);
			this.Controls.Add(this.m_headerSeparator);
			this.Controls.Add(this.m_headerPanel);
			this.Name = "InteriorWizardPage";
			this.Size = new Size(497, 312);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// A first or last page: a watermark picture down the left side and a bold title beside it.
	/// </summary>
	public class ExteriorWizardPage : WizardPage
	{
		protected Label			m_titleLabel;
		protected PictureBox	m_watermarkPicture;

		public ExteriorWizardPage()
		{
			this.m_titleLabel		= new Label();
			this.m_watermarkPicture	= new PictureBox();
			this.SuspendLayout();
			// 
			// m_titleLabel
			// 
			this.m_titleLabel.Font = new Font(Control.DefaultFont.FontFamily, 12F, FontStyle.Bold);
			this.m_titleLabel.Location = new Point(176, 8);
			this.m_titleLabel.Name = "m_titleLabel";
			this.m_titleLabel.Size = new Size(304, 48);
			this.m_titleLabel.TabIndex = 1;
			// 
			// m_watermarkPicture
			// 
			this.m_watermarkPicture.Location = new Point(0, 0);
			this.m_watermarkPicture.Name = "m_watermarkPicture";
			this.m_watermarkPicture.Size = new Size(164, 312);
			this.m_watermarkPicture.TabIndex = 0;
			this.m_watermarkPicture.TabStop = false;
			// 
			// ExteriorWizardPage
			// 
			this.BackColor = Color.White;
			this.Controls.Add(this.m_titleLabel);
			this.Controls.Add(this.m_watermarkPicture);
			this.Name = "ExteriorWizardPage";
			this.Size = new Size(497, 312);
			this.ResumeLayout(false);
		}
	}

	/// <summary>
	/// The wizard dialog. Every <see cref="WizardPage"/> added to its Controls becomes a page, in
	/// the order added; only the active page shows. The first page is activated when the form
	/// loads. Finish closes with DialogResult.OK, Cancel with DialogResult.Cancel.
	/// </summary>
	public class WizardForm : Form
	{
		#region Members
		protected Button	m_backButton;
		protected Button	m_nextButton;
		protected Button	m_finishButton;
		protected Button	m_cancelButton;
		protected Label		m_separator;

		private List<WizardPage> m_Pages = new List<WizardPage>();
		/// <summary>
		/// Indices of the pages left by Next, for Back.
		/// </summary>
		private Stack<int> m_History = new Stack<int>();
		private int m_nActivePage = -1;
		#endregion

		public WizardForm()
		{
			this.m_backButton	= new Button();
			this.m_nextButton	= new Button();
			this.m_finishButton	= new Button();
			this.m_cancelButton	= new Button();
			this.m_separator	= new Label();
			this.SuspendLayout();
			// 
			// m_backButton
			// 
			this.m_backButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_backButton.Location = new Point(168, 326);
			this.m_backButton.Name = "m_backButton";
			this.m_backButton.Size = new Size(75, 23);
			this.m_backButton.TabIndex = 1;
			this.m_backButton.Text = "< Back";
			this.m_backButton.Click += new EventHandler(this.m_backButton_Click);
			// 
			// m_nextButton
			// 
			this.m_nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_nextButton.Location = new Point(243, 326);
			this.m_nextButton.Name = "m_nextButton";
			this.m_nextButton.Size = new Size(75, 23);
			this.m_nextButton.TabIndex = 2;
			this.m_nextButton.Text = "Next >";
			this.m_nextButton.Click += new EventHandler(this.m_nextButton_Click);
			// 
			// m_finishButton
			// 
			this.m_finishButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_finishButton.Location = new Point(326, 326);
			this.m_finishButton.Name = "m_finishButton";
			this.m_finishButton.Size = new Size(75, 23);
			this.m_finishButton.TabIndex = 3;
			this.m_finishButton.Text = "Finish";
			this.m_finishButton.Click += new EventHandler(this.m_finishButton_Click);
			// 
			// m_cancelButton
			// 
			this.m_cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.m_cancelButton.Location = new Point(410, 326);
			this.m_cancelButton.Name = "m_cancelButton";
			this.m_cancelButton.Size = new Size(75, 23);
			this.m_cancelButton.TabIndex = 4;
			this.m_cancelButton.Text = "Cancel";
			this.m_cancelButton.Click += new EventHandler(this.m_cancelButton_Click);
			// 
			// m_separator
			// 
			this.m_separator.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.m_separator.BorderStyle = BorderStyle.Fixed3D;
			this.m_separator.Location = new Point(0, 312);
			this.m_separator.Name = "m_separator";
			this.m_separator.Size = new Size(497, 2);
			this.m_separator.TabIndex = 0;
			// 
			// WizardForm
			// 
			this.ClientSize = new Size(497, 360);
			this.Controls.Add(this.m_separator);
			this.Controls.Add(this.m_backButton);
			this.Controls.Add(this.m_nextButton);
			this.Controls.Add(this.m_finishButton);
			this.Controls.Add(this.m_cancelButton);
			this.CancelButton = this.m_cancelButton;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardForm";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ResumeLayout(false);
		}

		#region Public methods
		/// <summary>
		/// Enables the buttons the active page asks for. Finish is enabled only on the last page;
		/// asked on a page with pages after it, it enables Next instead. Cancel is always enabled.
		/// </summary>
		public void SetWizardButtons(WizardButton buttons)
		{
			bool bPagesAfter = m_nActivePage >= 0 && m_nActivePage < m_Pages.Count - 1;
			bool bFinish = (buttons & WizardButton.Finish) != 0;

			m_backButton.Enabled	= (buttons & WizardButton.Back) != 0;
			m_nextButton.Enabled	= (buttons & WizardButton.Next) != 0 || (bFinish && bPagesAfter);
			m_finishButton.Enabled	= bFinish && !bPagesAfter;
			m_cancelButton.Enabled	= true;
		}
		#endregion

		#region Overrides
		/// <summary>
		/// A page added to the form joins the pages: it is placed above the separator and hidden
		/// until activated.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			WizardPage page = e.Control as WizardPage;
			if(page != null && !m_Pages.Contains(page))
			{
				m_Pages.Add(page);
				page.m_Wizard	= this;
				page.Location	= new Point(0, 0);
				page.Size		= new Size(this.ClientSize.Width, m_separator.Top);
				page.Anchor		= AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
				page.Visible	= false;
			}
			base.OnControlAdded(e);
		}

		/// <summary>
		/// Activates the first page.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(m_nActivePage < 0 && m_Pages.Count > 0)
				ActivatePage(0);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Hides the active page, shows the page at <paramref name="nIndex"/> and gives it OnSetActive().
		/// </summary>
		private void ActivatePage(int nIndex)
		{
			if(m_nActivePage >= 0 && m_nActivePage < m_Pages.Count)
				m_Pages[m_nActivePage].Visible = false;

			m_nActivePage = nIndex;
			WizardPage page = m_Pages[nIndex];

			page.Visible = true;
			page.BringToFront();
			page.OnSetActive();
		}

		private void m_backButton_Click(object sender, EventArgs e)
		{
			if(m_History.Count == 0)
				return;
			ActivatePage(m_History.Pop());
		}

		private void m_nextButton_Click(object sender, EventArgs e)
		{
			if(m_nActivePage < 0)
				return;

			if(m_Pages[m_nActivePage].OnWizardNext() == null || m_nActivePage + 1 >= m_Pages.Count)
				return;

			m_History.Push(m_nActivePage);
			ActivatePage(m_nActivePage + 1);
		}

		private void m_finishButton_Click(object sender, EventArgs e)
		{
			if(m_nActivePage >= 0 && !m_Pages[m_nActivePage].OnWizardFinish())
				return;

			this.DialogResult = DialogResult.OK;
		}

		private void m_cancelButton_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}
		#endregion
	}
}
