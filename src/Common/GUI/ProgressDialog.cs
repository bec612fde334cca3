using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.Remoting;
using BusinessObjects.Bridges.Plugin.Common.Tools;

namespace BusinessObjects.Bridges.Plugin.Common.GUI
{
	/// <summary>
	/// Modal progress form that starts the given function on a background thread when it is
	/// loaded and closes itself when the job ends.
	/// </summary>
	public class ProgressDialog : System.Windows.Forms.Form
	{
		Job	m_pJob;
		Thread	m_thread;
		string	m_szError = "";

		private System.Windows.Forms.ProgressBar m_pb;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Label m_label;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		/// <summary>
		/// Empty unless the job ended with Error; an abort leaves it empty.
		/// </summary>
		public string Error
		{
			get
			{
				return m_szError;
			}
		}

		public ProgressDialog(Job.FunctionToThread _myFunc, string szThreadName)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Text = Application.ProductName;

			m_pJob = new Job("LongOperation", _myFunc);
			m_pJob.StatusUpdate += new Job.StatusUpdateEventHandler(this.UpdateJobInformation);
			m_thread = new Thread(new ThreadStart(m_pJob.Execute));
			m_thread.Name = szThreadName;
			// A background thread does not keep the process alive if the application exits during
			// a load.
			m_thread.IsBackground = true;
		}

		/// <summary>
		/// The thread starts once the dialog has its window, so a job that ends at once can
		/// still close it.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			m_thread.Start();
		}

#region UpdateJobInformation
		private delegate void delegate_UpdateJobInformation(Object sender, Job.StatusUpdateEventArgs e);
		// The event delegate method to update the form from a different thread
		private void UpdateJobInformation (Object sender, Job.StatusUpdateEventArgs e)
		{
			if (this.InvokeRequired == true)
			{
				// Invokes the delegate of UpdateJobInformation on the thread that created this control.
				delegate_UpdateJobInformation del = new delegate_UpdateJobInformation(this.UpdateJobInformation);
				object[] args = new object[2] {sender, e};
				// BeginInvoke rather than Invoke, so the worker never waits on the UI thread,
				// which button1_Click blocks in Join.
				this.BeginInvoke(del, args);
				return;
			}

			// Running and Ready leave the dialog open; only terminal states close it.
			switch (e.Status)
			{
				case Job.eStatus.Success :
					this.DialogResult = DialogResult.OK;
					this.Close();
					break;
				case Job.eStatus.Error:
					this.DialogResult = DialogResult.Cancel;
					m_szError = e.Error;
					this.Close();
					break;
				case Job.eStatus.Aborted :
					this.DialogResult = DialogResult.Cancel;
					this.Close();
					break;
				default :
					break;
			}
		}
#endregion UpdateJobInformation

		private delegate void delegate_OnCompleted(int nPercent);
		/// <summary>
		/// May be called from any thread; the call is marshalled to the UI thread.
		/// </summary>
		public void OnCompleted (int nPercent)
		{
			if (this.InvokeRequired == true)
			{
				delegate_OnCompleted del = new delegate_OnCompleted(this.OnCompleted);
				object[] args = new object[1] {nPercent};
				this.BeginInvoke(del, args);
				return;
			}
			m_label.Text = string.Format ("Loading metadata ({0}%), please wait...", nPercent);
			// Must stay within the bar's default range 0 to 100, otherwise the setter throws.
			m_pb.Value = nPercent;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			this.m_pb = new System.Windows.Forms.ProgressBar();
			this.m_label = new System.Windows.Forms.Label();
			this.button1 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// m_pb
			// 
			this.m_pb.Location = new System.Drawing.Point(9, 37);
			this.m_pb.Name = "m_pb";
			this.m_pb.Size = new System.Drawing.Size(319, 23);
			this.m_pb.TabIndex = 0;
			// 
			// m_label
			// 
			this.m_label.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_label.Location = new System.Drawing.Point(9, 11);
			this.m_label.Name = "m_label";
			this.m_label.Size = new System.Drawing.Size(313, 17);
			this.m_label.TabIndex = 1;
			this.m_label.Text = "Loading metadata, please wait...";
			this.m_label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button1
			// 
			this.button1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button1.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button1.Location = new System.Drawing.Point(121, 72);
			this.button1.Name = "button1";
			this.button1.TabIndex = 2;
			this.button1.Text = "Cancel";
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// ProgressDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button1;
			this.ClientSize = new System.Drawing.Size(338, 103);
			this.ControlBox = false;
			this.Controls.Add(this.button1);
			this.Controls.Add(this.m_label);
			this.Controls.Add(this.m_pb);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "ProgressDialog";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ProgressDialog";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The button's DialogResult is Cancel, so the dialog also closes through that once this
		/// handler returns.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			m_thread.Abort();
			m_thread.Join();
		}
	}
}
