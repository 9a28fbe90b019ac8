/*
 * Converts a given file with no user input beyond error messages. The constructor does all the
 * work: it loads the file's variables, converts only when loading succeeds, then closes.
 */
namespace EXLS2TripleS
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form2 : Form
    {
        private IContainer components = null;
        private ProgressBar progressBar1;

        public Form2(string filename)
        {
            this.InitializeComponent();
            try
            {
                SpssConverter c = new SpssConverter(filename);
                // Shown from inside the constructor so the progress bar is on screen while loading
                // and converting run.
                this.Visible = true;
                if (c.LoadVariables(this.progressBar1, true))
                {
                    c.Convert(this.progressBar1, false);
                }
                // Reached whether or not the variables loaded; after an exception the catch shows
                // the message and closes the form too.
                base.Close();
            }
            catch (Exception exception)
            {
                // Any failure in construction, loading or conversion is reported here.
                MessageBox.Show(" Convert EXLS (NO UI) : " + exception.Message);
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.progressBar1 = new ProgressBar();
            base.SuspendLayout();
            this.progressBar1.Location = new Point(11, 10);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(434, 8);
            this.progressBar1.TabIndex = 0;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(465, 26);
            base.ControlBox = false;
            base.Controls.Add(this.progressBar1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form2";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            base.ResumeLayout(false);
        }
    }
}
