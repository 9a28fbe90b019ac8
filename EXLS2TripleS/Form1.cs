/*
 * Lets a user pick an Excel or CSV file, load its variables and convert it to Triple-S files.
 * GetXls_Click builds a SpssConverter for the chosen path and keeps it in conv only if
 * LoadVariables returns true. ConvertPB_Click then runs Convert on that shared converter, using
 * the form's progress bar, and closes the form. The Convert button's enabled state always follows
 * whether conv is set.
 */
namespace EXLS2TripleS
{
    using EXLS2TripleS.Properties;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form1 : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Stays null until a file loads successfully, and is reset to null when a load fails.
        /// </summary>
        private SpssConverter conv = null;
        private Button CancelPB;
        private Button ConvertPB;
        private TextBox ExcelFile;
        private Button GetXls;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private ProgressBar progressBar1;

        public Form1()
        {
            this.InitializeComponent();
            // Assigned at run time from resources and stretched to fill the logo box.
            this.pictureBox1.Image = Resources.OR_Logo_navn;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        private void CancelPB_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Reachable only after a file was picked, since ConvertPB starts disabled and GetXls_Click
        /// enables it only once conv is set to a loaded file.
        /// </summary>
        private void ConvertPB_Click(object sender, EventArgs e)
        {
            // The bar is shown only while Convert runs. Afterwards it is reset to 0 and hidden
            // before the confirmation appears.
            this.progressBar1.Visible = true;
            this.conv.Convert(this.progressBar1, true);
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = false;
            MessageBox.Show("The file is converted. The Triple-S files are saved in the same directory as the Excel file");
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void GetXls_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "Excel (*.xlsx;*.xls;*.csv)|*.xlsx;*.xls;*.csv";
            this.openFileDialog1.FilterIndex = 1;
            this.openFileDialog1.RestoreDirectory = true;
            this.openFileDialog1.Title = "Select an Excel file to convert";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.ExcelFile.Text = this.openFileDialog1.FileName;
                this.conv = new SpssConverter(this.openFileDialog1.FileName);
                base.Cursor = Cursors.WaitCursor;
                // On failure the path box is cleared and conv is dropped, so a failed load leaves
                // nothing to convert.
                if (!this.conv.LoadVariables(this.progressBar1, false))
                {
                    this.ExcelFile.Text = "";
                    this.conv = null;
                }
            }
            // Also runs when the dialog is cancelled. In that case conv keeps any earlier
            // converter, so a file loaded before stays convertible.
            base.Cursor = Cursors.Default;
            this.ConvertPB.Enabled = this.conv != null;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(Form1));
            this.ExcelFile = new TextBox();
            this.label1 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.GetXls = new Button();
            this.ConvertPB = new Button();
            this.CancelPB = new Button();
            this.progressBar1 = new ProgressBar();
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.ExcelFile.Location = new Point(98, 22);
            this.ExcelFile.Name = "ExcelFile";
            this.ExcelFile.ReadOnly = true;
            this.ExcelFile.Size = new Size(348, 20);
            this.ExcelFile.TabIndex = 0;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 26);
            this.label1.Name = "label1";
            this.label1.Size = new Size(77, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File to convert:";
            this.openFileDialog1.DefaultExt = "xls;xlsx";
            this.openFileDialog1.FileName = "openFileDialog1";
            this.GetXls.Location = new Point(452, 20);
            this.GetXls.Name = "GetXls";
            this.GetXls.Size = new Size(21, 23);
            this.GetXls.TabIndex = 2;
            this.GetXls.Text = "...";
            this.GetXls.UseVisualStyleBackColor = true;
            this.GetXls.Click += new EventHandler(this.GetXls_Click);
            this.ConvertPB.Enabled = false;
            this.ConvertPB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ConvertPB.Location = new Point(397, 61);
            this.ConvertPB.Name = "ConvertPB";
            this.ConvertPB.Size = new Size(75, 23);
            this.ConvertPB.TabIndex = 4;
            this.ConvertPB.Text = "Convert";
            this.ConvertPB.UseVisualStyleBackColor = true;
            this.ConvertPB.Click += new EventHandler(this.ConvertPB_Click);
            this.CancelPB.Location = new Point(313, 61);
            this.CancelPB.Name = "CancelPB";
            this.CancelPB.Size = new Size(75, 23);
            this.CancelPB.TabIndex = 5;
            this.CancelPB.Text = "Close";
            this.CancelPB.UseVisualStyleBackColor = true;
            this.CancelPB.Click += new EventHandler(this.CancelPB_Click);
            this.progressBar1.Location = new Point(14, 66);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(283, 11);
            this.progressBar1.TabIndex = 6;
            this.progressBar1.Visible = false;
            this.pictureBox1.Cursor = Cursors.Hand;
            this.pictureBox1.InitialImage = Resources.OR_Logo_navn;
            this.pictureBox1.Location = new Point(15, 189);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(454, 71);
            this.pictureBox1.TabIndex = 7;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(13, 135);
            this.label2.Name = "label2";
            this.label2.Size = new Size(339, 13);
            this.label2.TabIndex = 8;
            this.label2.Text = "Do you want to present your tables and charts in PowerPoint or Word?";
            this.label3.AutoSize = true;
            this.label3.Location = new Point(14, 158);
            this.label3.Name = "label3";
            this.label3.Size = new Size(395, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Try ObteRia: The shortest path from survey data to reports in Microsoft Office";
            this.label4.AutoSize = true;
            this.label4.Cursor = Cursors.Hand;
            this.label4.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline, GraphicsUnit.Point, 0);
            this.label4.ForeColor = SystemColors.ActiveCaption;
            this.label4.Location = new Point(15, 265);
            this.label4.Name = "label4";
            this.label4.Size = new Size(115, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "www.obteria.com";
            this.label5.AutoSize = true;
            this.label5.Location = new Point(206, 265);
            this.label5.Name = "label5";
            this.label5.Size = new Size(255, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "Add, analyze and report data in Word and PowerPoint";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(485, 285);
            base.Controls.Add(this.label5);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.CancelPB);
            base.Controls.Add(this.ConvertPB);
            base.Controls.Add(this.GetXls);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.ExcelFile);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form1";
            this.Text = "Extended Excel (like SurveyMonkey) To Triple-S Converter";
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Passes the bare string to the shell to open it.
            Process.Start("www.obteria.com");
        }
    }
}
