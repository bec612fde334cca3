// Stand-in for the host's common options-pane library: the base of the panes that plug-ins give
// the host's options dialog.

using System.Drawing;
using System.Windows.Forms;

namespace BusinessObjects.Bridges.Common.Windows.Forms.PropertyPane
{
	/// <summary>
	/// An options pane: a title band at the top, the pane's controls below it. The host calls
	/// <see cref="OnApply"/> when the user confirms the options.
	/// </summary>
	public class PropertyPane : UserControl
	{
		/// <summary>
		/// The pane's title band.
		/// </summary>
		protected Label paneHeader;

		public PropertyPane()
		{
			this.paneHeader = new Label();
			this.SuspendLayout();
			// 
			// paneHeader
			// 
			this.paneHeader.Dock = DockStyle.Top;
			this.paneHeader.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			this.paneHeader.Name = "paneHeader";
			this.paneHeader.Size = new Size(432, 20);
			this.paneHeader.TabIndex = 0;
			this.paneHeader.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// PropertyPane
			// 
			this.Controls.Add(this.paneHeader);
			this.Name = "PropertyPane";
			this.Size = new Size(432, 250);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Applies the pane's values; false keeps the dialog open.
		/// </summary>
		public virtual bool OnApply()
		{
			return true;
		}
	}
}
