using System.Windows.Forms;

namespace svnbox
{
	/// <summary>
	/// Activity window: shows the trace lines App.Log adds. Closing it by the user only hides it,
	/// so App can show the same instance again.
	/// </summary>
	public class frmActivity : IForm
	{
		public TextBox txtLog;

		public frmActivity()
		{
			InitializeComponent();
			// The text box gets its handle on the thread that makes the window, so App.Log sees
			// InvokeRequired on every other thread and hands each line over to this one. Reading
			// Handle makes it even while the window is hidden, which CreateControl doesn't.
			CreateHandle();
			var handle = txtLog.Handle;
		}

		void Hide(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				this.Visible = false;
			}
		}

		private void InitializeComponent()
		{
			this.txtLog = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// txtLog
			// 
			this.txtLog.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtLog.Multiline = true;
			this.txtLog.Name = "txtLog";
			this.txtLog.ReadOnly = true;
			this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			// 
			// frmActivity
			// 
			this.ClientSize = new System.Drawing.Size(600, 300);
			this.Controls.Add(this.txtLog);
			this.Icon = global::svnbox.Properties.Resources.AppIcon16;
			this.Name = "frmActivity";
			this.Text = "Activity";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Hide);
			this.ResumeLayout(false);
		}
	}
}
