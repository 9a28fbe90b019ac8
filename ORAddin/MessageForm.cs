using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;


namespace ORAddin
{
	/// <summary>
	/// Loading window that closes itself from a 100 ms timer.
	/// </summary>
	public class MessageForm : System.Windows.Forms.Form
	{
		
		private System.Windows.Forms.Label label2;
		private string form_txt = null;
		private bool wait = true;

		private System.Timers.Timer _timer = new System.Timers.Timer();	

		public MessageForm(string formtext, bool autokill)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			form_txt = formtext;
			// When true, the first tick closes the form regardless of process state.
			wait = autokill;
	
			_timer.Interval = 100;
			// Elapsed is raised on the form's UI thread.
			_timer.SynchronizingObject = this;
			_timer.Elapsed += new System.Timers.ElapsedEventHandler(TimerTickHandler);
			_timer.Enabled = true;
			// The timer is released when the form closes, whoever closes it.
			this.FormClosed += delegate { _timer.Dispose(); };
			this.Update();
	}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageForm));
			this.label2 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(122, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Loading ObteRia...";
			// 
			// MessageForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CausesValidation = false;
			this.ClientSize = new System.Drawing.Size(198, 39);
			this.ControlBox = false;
			this.Controls.Add(this.label2);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MessageForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "ObteRia";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Eventhandlertje voor de timer.
		/// </summary>
		private void TimerTickHandler(object sender, System.Timers.ElapsedEventArgs e) 
		{	
			if (wait || !ORRunning()) this.Close();
		}

		private Boolean ORRunning() 
		{
			try
			{
				Process [] processes = Process.GetProcessesByName("or");
				if (processes.Length > 0) return true;
			}
			catch
			{
			}
			return false;
		}

	}

}
