namespace SFC5xxx_GuiComponents
{
    partial class SignalDisplayRunControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._GbxGraphControl = new System.Windows.Forms.GroupBox();
            this._BtnSelectLogFolder = new System.Windows.Forms.Button();
            this._TbxLogFolder = new System.Windows.Forms.TextBox();
            this._CbxLogToFile = new System.Windows.Forms.CheckBox();
            this._PanelRunMode = new System.Windows.Forms.Panel();
            this._RbtnContinuous = new System.Windows.Forms.RadioButton();
            this._RbtnSingleShot = new System.Windows.Forms.RadioButton();
            this._BtnRun = new System.Windows.Forms.Button();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            this._NumUpDownDisplayedTimeS = new System.Windows.Forms.NumericUpDown();
            this._GbxGraphControl.SuspendLayout();
            this._PanelRunMode.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownDisplayedTimeS)).BeginInit();
            this.SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 24);
            label2.Name = "label1";
            label2.Size = new System.Drawing.Size(96, 13);
            label2.TabIndex = 1;
            label2.Text = "Displayed Time [s]:";
            // 
            // _GbxGraphControl
            // 
            this._GbxGraphControl.Controls.Add(this._BtnSelectLogFolder);
            this._GbxGraphControl.Controls.Add(this._TbxLogFolder);
            this._GbxGraphControl.Controls.Add(this._CbxLogToFile);
            this._GbxGraphControl.Controls.Add(this._PanelRunMode);
            this._GbxGraphControl.Controls.Add(this._BtnRun);
            this._GbxGraphControl.Controls.Add(label2);
            this._GbxGraphControl.Controls.Add(this._NumUpDownDisplayedTimeS);
            this._GbxGraphControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GbxGraphControl.Location = new System.Drawing.Point(0, 0);
            this._GbxGraphControl.Name = "_GbxGraphControl";
            this._GbxGraphControl.Size = new System.Drawing.Size(476, 92);
            this._GbxGraphControl.TabIndex = 5;
            this._GbxGraphControl.TabStop = false;
            this._GbxGraphControl.Text = "Data Capture Control";
            // 
            // _BtnSelectLogFolder
            // 
            this._BtnSelectLogFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnSelectLogFolder.Location = new System.Drawing.Point(352, 61);
            this._BtnSelectLogFolder.Name = "_BtnSelectLogFolder";
            this._BtnSelectLogFolder.Size = new System.Drawing.Size(28, 23);
            this._BtnSelectLogFolder.TabIndex = 20;
            this._BtnSelectLogFolder.Text = "...";
            this._BtnSelectLogFolder.UseVisualStyleBackColor = true;
            this._BtnSelectLogFolder.Click += new System.EventHandler(this._BtnSelectLogFolder_Click);
            // 
            // _TbxLogFolder
            // 
            this._TbxLogFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._TbxLogFolder.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::SFC5xxx_GuiComponents.Properties.Settings.Default, "DataLogFolder", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this._TbxLogFolder.Enabled = false;
            this._TbxLogFolder.Location = new System.Drawing.Point(66, 63);
            this._TbxLogFolder.Name = "_TbxLogFolder";
            this._TbxLogFolder.Size = new System.Drawing.Size(284, 20);
            this._TbxLogFolder.TabIndex = 19;
            this._TbxLogFolder.Text = global::SFC5xxx_GuiComponents.Properties.Settings.Default.DataLogFolder;
            // 
            // _CbxLogToFile
            // 
            this._CbxLogToFile.AutoSize = true;
            this._CbxLogToFile.Location = new System.Drawing.Point(9, 65);
            this._CbxLogToFile.Name = "_CbxLogToFile";
            this._CbxLogToFile.Size = new System.Drawing.Size(59, 17);
            this._CbxLogToFile.TabIndex = 18;
            this._CbxLogToFile.Text = "Log to:";
            this._CbxLogToFile.UseVisualStyleBackColor = true;
            this._CbxLogToFile.CheckedChanged += new System.EventHandler(this._CbxLogToFile_CheckedChanged);
            // 
            // _PanelRunMode
            // 
            this._PanelRunMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._PanelRunMode.Controls.Add(this._RbtnContinuous);
            this._PanelRunMode.Controls.Add(this._RbtnSingleShot);
            this._PanelRunMode.Location = new System.Drawing.Point(386, 15);
            this._PanelRunMode.Name = "_PanelRunMode";
            this._PanelRunMode.Size = new System.Drawing.Size(84, 40);
            this._PanelRunMode.TabIndex = 16;
            // 
            // _RbtnContinuous
            // 
            this._RbtnContinuous.AutoSize = true;
            this._RbtnContinuous.Checked = true;
            this._RbtnContinuous.Location = new System.Drawing.Point(3, 2);
            this._RbtnContinuous.Name = "_RbtnContinuous";
            this._RbtnContinuous.Size = new System.Drawing.Size(78, 17);
            this._RbtnContinuous.TabIndex = 14;
            this._RbtnContinuous.TabStop = true;
            this._RbtnContinuous.Text = "Continuous";
            this._RbtnContinuous.UseVisualStyleBackColor = true;
            // 
            // _RbtnSingleShot
            // 
            this._RbtnSingleShot.AutoSize = true;
            this._RbtnSingleShot.Location = new System.Drawing.Point(3, 19);
            this._RbtnSingleShot.Name = "_RbtnSingleShot";
            this._RbtnSingleShot.Size = new System.Drawing.Size(79, 17);
            this._RbtnSingleShot.TabIndex = 15;
            this._RbtnSingleShot.Text = "Single Shot";
            this._RbtnSingleShot.UseVisualStyleBackColor = true;
            // 
            // _BtnRun
            // 
            this._BtnRun.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnRun.Location = new System.Drawing.Point(386, 61);
            this._BtnRun.Name = "_BtnRun";
            this._BtnRun.Size = new System.Drawing.Size(81, 23);
            this._BtnRun.TabIndex = 3;
            this._BtnRun.Text = "Run";
            this._BtnRun.UseVisualStyleBackColor = true;
            this._BtnRun.Click += new System.EventHandler(this._BtnRun_Click);
            // 
            // _NumUpDownDisplayedTimeS
            // 
            this._NumUpDownDisplayedTimeS.Location = new System.Drawing.Point(108, 22);
            this._NumUpDownDisplayedTimeS.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this._NumUpDownDisplayedTimeS.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._NumUpDownDisplayedTimeS.Name = "_NumUpDownDisplayedTimeS";
            this._NumUpDownDisplayedTimeS.Size = new System.Drawing.Size(48, 20);
            this._NumUpDownDisplayedTimeS.TabIndex = 0;
            this._NumUpDownDisplayedTimeS.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._NumUpDownDisplayedTimeS.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // SignalDisplayRunControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._GbxGraphControl);
            this.MinimumSize = new System.Drawing.Size(0, 92);
            this.Name = "SignalDisplayRunControl";
            this.Size = new System.Drawing.Size(476, 92);
            this._GbxGraphControl.ResumeLayout(false);
            this._GbxGraphControl.PerformLayout();
            this._PanelRunMode.ResumeLayout(false);
            this._PanelRunMode.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownDisplayedTimeS)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _GbxGraphControl;
        private System.Windows.Forms.Panel _PanelRunMode;
        private System.Windows.Forms.RadioButton _RbtnContinuous;
        private System.Windows.Forms.RadioButton _RbtnSingleShot;
        private System.Windows.Forms.Button _BtnRun;
        private System.Windows.Forms.NumericUpDown _NumUpDownDisplayedTimeS;
        private System.Windows.Forms.TextBox _TbxLogFolder;
        private System.Windows.Forms.CheckBox _CbxLogToFile;
        private System.Windows.Forms.Button _BtnSelectLogFolder;
    }
}
