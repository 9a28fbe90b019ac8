namespace SAV2TripleS
{
    using SAV2TripleS.Properties;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form1 : Form
    {
        private SpssConverter conv = null;
        private Button CancelPB;
        private Button ConvertPB;
        private TextBox SavFile;
        private Button GetSav;
        private Label label1;
        private OpenFileDialog openFileDialog1;
        private PictureBox pictureBox1;
        private ProgressBar progressBar1;

        public Form1()
        {
            this.InitializeComponent();
            this.pictureBox1.Image = Resources.OR_Logo_navn;
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
        }

        private void CancelPB_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void ConvertPB_Click(object sender, EventArgs e)
        {
            this.progressBar1.Visible = true;
            this.conv.Convert(this.progressBar1, true);
            this.progressBar1.Value = 0;
            this.progressBar1.Visible = false;
            MessageBox.Show("The file is converted. The Triple-S files are saved in the same directory as the SPSS file");
            base.Close();
        }

        private void GetSav_Click(object sender, EventArgs e)
        {
            this.openFileDialog1.Filter = "SPSS (*.sav)|*.sav";
            this.openFileDialog1.Title = "Select an SPSS file to convert";
            if (this.openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.SavFile.Text = this.openFileDialog1.FileName;
                this.conv = new SpssConverter(this.openFileDialog1.FileName);
                base.Cursor = Cursors.WaitCursor;
                try
                {
                    this.conv.LoadVariables(this.progressBar1);
                }
                catch (Exception exception)
                {
                    MessageBox.Show("Error loading the SPSS file : " + exception.Message);
                    this.SavFile.Text = "";
                    this.conv = null;
                }
            }
            base.Cursor = Cursors.Default;
            this.ConvertPB.Enabled = this.conv != null;
        }

        private void InitializeComponent()
        {
            this.SavFile = new TextBox();
            this.label1 = new Label();
            this.openFileDialog1 = new OpenFileDialog();
            this.GetSav = new Button();
            this.ConvertPB = new Button();
            this.CancelPB = new Button();
            this.progressBar1 = new ProgressBar();
            this.pictureBox1 = new PictureBox();
            base.SuspendLayout();
            this.SavFile.Location = new Point(98, 22);
            this.SavFile.ReadOnly = true;
            this.SavFile.Size = new Size(348, 20);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(11, 26);
            this.label1.Text = "File to convert:";
            this.GetSav.Location = new Point(452, 20);
            this.GetSav.Size = new Size(21, 23);
            this.GetSav.Text = "...";
            this.GetSav.Click += new EventHandler(this.GetSav_Click);
            this.ConvertPB.Enabled = false;
            this.ConvertPB.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.ConvertPB.Location = new Point(397, 61);
            this.ConvertPB.Size = new Size(75, 23);
            this.ConvertPB.Text = "Convert";
            this.ConvertPB.Click += new EventHandler(this.ConvertPB_Click);
            this.CancelPB.Location = new Point(313, 61);
            this.CancelPB.Size = new Size(75, 23);
            this.CancelPB.Text = "Close";
            this.CancelPB.Click += new EventHandler(this.CancelPB_Click);
            this.progressBar1.Location = new Point(14, 66);
            this.progressBar1.Size = new Size(283, 11);
            this.progressBar1.Visible = false;
            this.pictureBox1.Location = new Point(15, 103);
            this.pictureBox1.Size = new Size(454, 71);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(485, 186);
            base.Controls.Add(this.pictureBox1);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.CancelPB);
            base.Controls.Add(this.ConvertPB);
            base.Controls.Add(this.GetSav);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.SavFile);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "Form1";
            this.Text = "SPSS To Triple-S Converter";
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
