namespace XLS2TripleS
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// 
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.ExcelFile = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.GetXls = new System.Windows.Forms.Button();
            this.VarGroup = new System.Windows.Forms.GroupBox();
            this.CurColUpDown = new System.Windows.Forms.NumericUpDown();
            this.DeletePB = new System.Windows.Forms.Button();
            this.EditPB = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.ShowBox = new System.Windows.Forms.GroupBox();
            this.radioButtonOrig = new System.Windows.Forms.RadioButton();
            this.radioButtonProposed = new System.Windows.Forms.RadioButton();
            this.radioButtonSaved = new System.Windows.Forms.RadioButton();
            this.TypeBox = new System.Windows.Forms.GroupBox();
            this.radioButtonTime = new System.Windows.Forms.RadioButton();
            this.radioButtonDate = new System.Windows.Forms.RadioButton();
            this.radioButtonNum = new System.Windows.Forms.RadioButton();
            this.radioButtonText = new System.Windows.Forms.RadioButton();
            this.radioButtonCat = new System.Windows.Forms.RadioButton();
            this.AddPB = new System.Windows.Forms.Button();
            this.DownPB = new System.Windows.Forms.Button();
            this.UpPB = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.CatList = new System.Windows.Forms.ListBox();
            this.TextLabel = new System.Windows.Forms.Label();
            this.VarText = new System.Windows.Forms.TextBox();
            this.Label = new System.Windows.Forms.Label();
            this.VarLabel = new System.Windows.Forms.TextBox();
            this.PreviousPB = new System.Windows.Forms.Button();
            this.NextPB = new System.Windows.Forms.Button();
            this.ConvertPB = new System.Windows.Forms.Button();
            this.CancelPB = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.VarGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurColUpDown)).BeginInit();
            this.ShowBox.SuspendLayout();
            this.TypeBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // ExcelFile
            // 
            this.ExcelFile.Location = new System.Drawing.Point(98, 98);
            this.ExcelFile.Name = "ExcelFile";
            this.ExcelFile.ReadOnly = true;
            this.ExcelFile.Size = new System.Drawing.Size(348, 20);
            this.ExcelFile.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "File to convert:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xls;xlsx";
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // GetXls
            // 
            this.GetXls.Location = new System.Drawing.Point(452, 97);
            this.GetXls.Name = "GetXls";
            this.GetXls.Size = new System.Drawing.Size(21, 23);
            this.GetXls.TabIndex = 2;
            this.GetXls.Text = "...";
            this.GetXls.UseVisualStyleBackColor = true;
            this.GetXls.Click += new System.EventHandler(this.GetXls_Click);
            // 
            // VarGroup
            // 
            this.VarGroup.Controls.Add(this.CurColUpDown);
            this.VarGroup.Controls.Add(this.DeletePB);
            this.VarGroup.Controls.Add(this.EditPB);
            this.VarGroup.Controls.Add(this.label3);
            this.VarGroup.Controls.Add(this.ShowBox);
            this.VarGroup.Controls.Add(this.TypeBox);
            this.VarGroup.Controls.Add(this.AddPB);
            this.VarGroup.Controls.Add(this.DownPB);
            this.VarGroup.Controls.Add(this.UpPB);
            this.VarGroup.Controls.Add(this.label2);
            this.VarGroup.Controls.Add(this.CatList);
            this.VarGroup.Controls.Add(this.TextLabel);
            this.VarGroup.Controls.Add(this.VarText);
            this.VarGroup.Controls.Add(this.Label);
            this.VarGroup.Controls.Add(this.VarLabel);
            this.VarGroup.Controls.Add(this.PreviousPB);
            this.VarGroup.Controls.Add(this.NextPB);
            this.VarGroup.Enabled = false;
            this.VarGroup.Location = new System.Drawing.Point(14, 130);
            this.VarGroup.Name = "VarGroup";
            this.VarGroup.Size = new System.Drawing.Size(459, 499);
            this.VarGroup.TabIndex = 3;
            this.VarGroup.TabStop = false;
            this.VarGroup.Text = "Variable";
            // 
            // CurColUpDown
            // 
            this.CurColUpDown.Location = new System.Drawing.Point(194, 441);
            this.CurColUpDown.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.CurColUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CurColUpDown.Name = "CurColUpDown";
            this.CurColUpDown.Size = new System.Drawing.Size(52, 20);
            this.CurColUpDown.TabIndex = 16;
            this.CurColUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.CurColUpDown.ValueChanged += new System.EventHandler(this.CurColUpDown_ValueChanged);
            // 
            // DeletePB
            // 
            this.DeletePB.Location = new System.Drawing.Point(29, 395);
            this.DeletePB.Name = "DeletePB";
            this.DeletePB.Size = new System.Drawing.Size(48, 23);
            this.DeletePB.TabIndex = 15;
            this.DeletePB.Text = "Delete";
            this.DeletePB.UseVisualStyleBackColor = true;
            this.DeletePB.Click += new System.EventHandler(this.DeletePB_Click);
            // 
            // EditPB
            // 
            this.EditPB.Location = new System.Drawing.Point(30, 365);
            this.EditPB.Name = "EditPB";
            this.EditPB.Size = new System.Drawing.Size(48, 24);
            this.EditPB.TabIndex = 14;
            this.EditPB.Text = "Edit...";
            this.EditPB.UseVisualStyleBackColor = true;
            this.EditPB.Click += new System.EventHandler(this.EditPB_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(27, 471);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(273, 13);
            this.label3.TabIndex = 13;
            this.label3.Text = "Clicking \"Next\" or \"Previous\" saves the current variable!";
            // 
            // ShowBox
            // 
            this.ShowBox.Controls.Add(this.radioButtonOrig);
            this.ShowBox.Controls.Add(this.radioButtonProposed);
            this.ShowBox.Controls.Add(this.radioButtonSaved);
            this.ShowBox.Location = new System.Drawing.Point(281, 323);
            this.ShowBox.Name = "ShowBox";
            this.ShowBox.Size = new System.Drawing.Size(151, 99);
            this.ShowBox.TabIndex = 12;
            this.ShowBox.TabStop = false;
            this.ShowBox.Text = "Show Categories";
            // 
            // radioButtonOrig
            // 
            this.radioButtonOrig.AutoSize = true;
            this.radioButtonOrig.Location = new System.Drawing.Point(18, 68);
            this.radioButtonOrig.Name = "radioButtonOrig";
            this.radioButtonOrig.Size = new System.Drawing.Size(60, 17);
            this.radioButtonOrig.TabIndex = 2;
            this.radioButtonOrig.TabStop = true;
            this.radioButtonOrig.Text = "Original";
            this.radioButtonOrig.UseVisualStyleBackColor = true;
            this.radioButtonOrig.CheckedChanged += new System.EventHandler(this.radioButtonOrig_CheckedChanged);
            // 
            // radioButtonProposed
            // 
            this.radioButtonProposed.AutoSize = true;
            this.radioButtonProposed.Location = new System.Drawing.Point(18, 43);
            this.radioButtonProposed.Name = "radioButtonProposed";
            this.radioButtonProposed.Size = new System.Drawing.Size(70, 17);
            this.radioButtonProposed.TabIndex = 1;
            this.radioButtonProposed.TabStop = true;
            this.radioButtonProposed.Text = "Proposed";
            this.radioButtonProposed.UseVisualStyleBackColor = true;
            this.radioButtonProposed.CheckedChanged += new System.EventHandler(this.radioButtonProposed_CheckedChanged);
            // 
            // radioButtonSaved
            // 
            this.radioButtonSaved.AutoSize = true;
            this.radioButtonSaved.Location = new System.Drawing.Point(18, 20);
            this.radioButtonSaved.Name = "radioButtonSaved";
            this.radioButtonSaved.Size = new System.Drawing.Size(56, 17);
            this.radioButtonSaved.TabIndex = 0;
            this.radioButtonSaved.TabStop = true;
            this.radioButtonSaved.Text = "Saved";
            this.radioButtonSaved.UseVisualStyleBackColor = true;
            this.radioButtonSaved.CheckedChanged += new System.EventHandler(this.radioButtonSaved_CheckedChanged);
            // 
            // TypeBox
            // 
            this.TypeBox.Controls.Add(this.radioButtonTime);
            this.TypeBox.Controls.Add(this.radioButtonDate);
            this.TypeBox.Controls.Add(this.radioButtonNum);
            this.TypeBox.Controls.Add(this.radioButtonText);
            this.TypeBox.Controls.Add(this.radioButtonCat);
            this.TypeBox.Location = new System.Drawing.Point(281, 167);
            this.TypeBox.Name = "TypeBox";
            this.TypeBox.Size = new System.Drawing.Size(151, 150);
            this.TypeBox.TabIndex = 11;
            this.TypeBox.TabStop = false;
            this.TypeBox.Text = "Type";
            // 
            // radioButtonTime
            // 
            this.radioButtonTime.AutoSize = true;
            this.radioButtonTime.Location = new System.Drawing.Point(18, 120);
            this.radioButtonTime.Name = "radioButtonTime";
            this.radioButtonTime.Size = new System.Drawing.Size(48, 17);
            this.radioButtonTime.TabIndex = 4;
            this.radioButtonTime.TabStop = true;
            this.radioButtonTime.Text = "Time";
            this.radioButtonTime.UseVisualStyleBackColor = true;
            this.radioButtonTime.CheckedChanged += new System.EventHandler(this.radioButtonTime_CheckedChanged);
            // 
            // radioButtonDate
            // 
            this.radioButtonDate.AutoSize = true;
            this.radioButtonDate.Location = new System.Drawing.Point(18, 95);
            this.radioButtonDate.Name = "radioButtonDate";
            this.radioButtonDate.Size = new System.Drawing.Size(48, 17);
            this.radioButtonDate.TabIndex = 3;
            this.radioButtonDate.TabStop = true;
            this.radioButtonDate.Text = "Date";
            this.radioButtonDate.UseVisualStyleBackColor = true;
            this.radioButtonDate.CheckedChanged += new System.EventHandler(this.radioButtonDate_CheckedChanged);
            // 
            // radioButtonNum
            // 
            this.radioButtonNum.AutoSize = true;
            this.radioButtonNum.Location = new System.Drawing.Point(18, 71);
            this.radioButtonNum.Name = "radioButtonNum";
            this.radioButtonNum.Size = new System.Drawing.Size(64, 17);
            this.radioButtonNum.TabIndex = 2;
            this.radioButtonNum.TabStop = true;
            this.radioButtonNum.Text = "Numeric";
            this.radioButtonNum.UseVisualStyleBackColor = true;
            this.radioButtonNum.CheckedChanged += new System.EventHandler(this.radioButtonNum_CheckedChanged);
            // 
            // radioButtonText
            // 
            this.radioButtonText.AutoSize = true;
            this.radioButtonText.Location = new System.Drawing.Point(18, 47);
            this.radioButtonText.Name = "radioButtonText";
            this.radioButtonText.Size = new System.Drawing.Size(46, 17);
            this.radioButtonText.TabIndex = 1;
            this.radioButtonText.TabStop = true;
            this.radioButtonText.Text = "Text";
            this.radioButtonText.UseVisualStyleBackColor = true;
            this.radioButtonText.CheckedChanged += new System.EventHandler(this.radioButtonText_CheckedChanged);
            // 
            // radioButtonCat
            // 
            this.radioButtonCat.AutoSize = true;
            this.radioButtonCat.Location = new System.Drawing.Point(18, 22);
            this.radioButtonCat.Name = "radioButtonCat";
            this.radioButtonCat.Size = new System.Drawing.Size(75, 17);
            this.radioButtonCat.TabIndex = 0;
            this.radioButtonCat.TabStop = true;
            this.radioButtonCat.Text = "Categories";
            this.radioButtonCat.UseVisualStyleBackColor = true;
            this.radioButtonCat.CheckedChanged += new System.EventHandler(this.radioButtonCat_CheckedChanged);
            // 
            // AddPB
            // 
            this.AddPB.Location = new System.Drawing.Point(29, 336);
            this.AddPB.Name = "AddPB";
            this.AddPB.Size = new System.Drawing.Size(49, 23);
            this.AddPB.TabIndex = 10;
            this.AddPB.Text = "Add...";
            this.AddPB.UseVisualStyleBackColor = true;
            this.AddPB.Click += new System.EventHandler(this.AddPB_Click);
            // 
            // DownPB
            // 
            this.DownPB.Image = ((System.Drawing.Image)(resources.GetObject("DownPB.Image")));
            this.DownPB.Location = new System.Drawing.Point(55, 266);
            this.DownPB.Name = "DownPB";
            this.DownPB.Size = new System.Drawing.Size(23, 27);
            this.DownPB.TabIndex = 9;
            this.DownPB.UseVisualStyleBackColor = true;
            this.DownPB.Click += new System.EventHandler(this.DownPB_Click);
            // 
            // UpPB
            // 
            this.UpPB.Image = ((System.Drawing.Image)(resources.GetObject("UpPB.Image")));
            this.UpPB.Location = new System.Drawing.Point(54, 231);
            this.UpPB.Name = "UpPB";
            this.UpPB.Size = new System.Drawing.Size(24, 30);
            this.UpPB.TabIndex = 8;
            this.UpPB.UseVisualStyleBackColor = true;
            this.UpPB.Click += new System.EventHandler(this.UpPB_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 171);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(60, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Categories:";
            // 
            // CatList
            // 
            this.CatList.FormattingEnabled = true;
            this.CatList.Location = new System.Drawing.Point(84, 171);
            this.CatList.Name = "CatList";
            this.CatList.Size = new System.Drawing.Size(175, 251);
            this.CatList.TabIndex = 6;
            // 
            // TextLabel
            // 
            this.TextLabel.AutoSize = true;
            this.TextLabel.Location = new System.Drawing.Point(17, 83);
            this.TextLabel.Name = "TextLabel";
            this.TextLabel.Size = new System.Drawing.Size(31, 13);
            this.TextLabel.TabIndex = 5;
            this.TextLabel.Text = "Text:";
            // 
            // VarText
            // 
            this.VarText.Location = new System.Drawing.Point(84, 76);
            this.VarText.Multiline = true;
            this.VarText.Name = "VarText";
            this.VarText.Size = new System.Drawing.Size(348, 75);
            this.VarText.TabIndex = 4;
            // 
            // Label
            // 
            this.Label.AutoSize = true;
            this.Label.Location = new System.Drawing.Point(17, 44);
            this.Label.Name = "Label";
            this.Label.Size = new System.Drawing.Size(36, 13);
            this.Label.TabIndex = 3;
            this.Label.Text = "Label:";
            // 
            // VarLabel
            // 
            this.VarLabel.Location = new System.Drawing.Point(84, 37);
            this.VarLabel.Name = "VarLabel";
            this.VarLabel.Size = new System.Drawing.Size(348, 20);
            this.VarLabel.TabIndex = 2;
            // 
            // PreviousPB
            // 
            this.PreviousPB.Location = new System.Drawing.Point(30, 439);
            this.PreviousPB.Name = "PreviousPB";
            this.PreviousPB.Size = new System.Drawing.Size(158, 23);
            this.PreviousPB.TabIndex = 1;
            this.PreviousPB.Text = "<<      Previous Variable";
            this.PreviousPB.UseVisualStyleBackColor = true;
            this.PreviousPB.Click += new System.EventHandler(this.PreviousPB_Click);
            // 
            // NextPB
            // 
            this.NextPB.Location = new System.Drawing.Point(252, 439);
            this.NextPB.Name = "NextPB";
            this.NextPB.Size = new System.Drawing.Size(180, 23);
            this.NextPB.TabIndex = 0;
            this.NextPB.Text = "Next Variable      >>";
            this.NextPB.UseVisualStyleBackColor = true;
            this.NextPB.Click += new System.EventHandler(this.NextPB_Click);
            // 
            // ConvertPB
            // 
            this.ConvertPB.Enabled = false;
            this.ConvertPB.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConvertPB.Location = new System.Drawing.Point(397, 636);
            this.ConvertPB.Name = "ConvertPB";
            this.ConvertPB.Size = new System.Drawing.Size(75, 23);
            this.ConvertPB.TabIndex = 4;
            this.ConvertPB.Text = "Convert";
            this.ConvertPB.UseVisualStyleBackColor = true;
            this.ConvertPB.Click += new System.EventHandler(this.ConvertPB_Click);
            // 
            // CancelPB
            // 
            this.CancelPB.Location = new System.Drawing.Point(313, 636);
            this.CancelPB.Name = "CancelPB";
            this.CancelPB.Size = new System.Drawing.Size(75, 23);
            this.CancelPB.TabIndex = 5;
            this.CancelPB.Text = "Close";
            this.CancelPB.UseVisualStyleBackColor = true;
            this.CancelPB.Click += new System.EventHandler(this.CancelPB_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.InitialImage = global::XLS2TripleS.Properties.Resources.OR_Logo_navn;
            this.pictureBox1.Location = new System.Drawing.Point(16, 725);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(454, 71);
            this.pictureBox1.TabIndex = 6;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 693);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(395, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Try ObteRia: The shortest path from survey data to reports in Microsoft Off" +
                "ice";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(14, 674);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(339, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Do you want to present your tables and charts in PowerPoint or Word?";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(10, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(432, 13);
            this.label6.TabIndex = 9;
            this.label6.Text = "This converting tool loads your Excel file, and will handle all columns of the fil" +
                "e one by one.";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(11, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(433, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "It will check if the column contains only numeric or date values or if it contain" +
                "s different text";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(11, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(447, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "values (categories). In the last case, you can now order them in the right way, a" +
                "nd maybe add";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(12, 53);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(455, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "some missing categories. If a column uses the same categories as one you already" +
                " ordered, this";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(12, 69);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(270, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "order will be proposed. Click \"Next\" for the next column.";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.label11.Location = new System.Drawing.Point(15, 800);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(115, 13);
            this.label11.TabIndex = 14;
            this.label11.Text = "www.survey-reporting.example";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(209, 801);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(261, 13);
            this.label12.TabIndex = 15;
            this.label12.Text = "Add, analyze and report data in Word and PowerPoint";
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 818);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.CancelPB);
            this.Controls.Add(this.ConvertPB);
            this.Controls.Add(this.VarGroup);
            this.Controls.Add(this.GetXls);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ExcelFile);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Excel To Triple-S Converter";
            this.VarGroup.ResumeLayout(false);
            this.VarGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CurColUpDown)).EndInit();
            this.ShowBox.ResumeLayout(false);
            this.ShowBox.PerformLayout();
            this.TypeBox.ResumeLayout(false);
            this.TypeBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox ExcelFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button GetXls;
        private System.Windows.Forms.GroupBox VarGroup;
        private System.Windows.Forms.Button PreviousPB;
        private System.Windows.Forms.Button NextPB;
        private System.Windows.Forms.Button ConvertPB;
        private System.Windows.Forms.Button CancelPB;
        private System.Windows.Forms.Label Label;
        private System.Windows.Forms.TextBox VarLabel;
        private System.Windows.Forms.Button AddPB;
        private System.Windows.Forms.Button DownPB;
        private System.Windows.Forms.Button UpPB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox CatList;
        private System.Windows.Forms.Label TextLabel;
        private System.Windows.Forms.TextBox VarText;
        private System.Windows.Forms.GroupBox ShowBox;
        private System.Windows.Forms.RadioButton radioButtonOrig;
        private System.Windows.Forms.RadioButton radioButtonProposed;
        private System.Windows.Forms.RadioButton radioButtonSaved;
        private System.Windows.Forms.GroupBox TypeBox;
        private System.Windows.Forms.RadioButton radioButtonTime;
        private System.Windows.Forms.RadioButton radioButtonDate;
        private System.Windows.Forms.RadioButton radioButtonNum;
        private System.Windows.Forms.RadioButton radioButtonText;
        private System.Windows.Forms.RadioButton radioButtonCat;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button DeletePB;
        private System.Windows.Forms.Button EditPB;
        private System.Windows.Forms.NumericUpDown CurColUpDown;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
    }
}
