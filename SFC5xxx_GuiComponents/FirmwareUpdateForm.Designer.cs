namespace SFC5xxx_GuiComponents
{
    partial class FirmwareUpdateForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._BtnClose = new System.Windows.Forms.Button();
            this._GbxCurrentVersion = new System.Windows.Forms.GroupBox();
            this._LblCurrentShdlcVersion = new System.Windows.Forms.Label();
            this._LblCurrentHwVersion = new System.Windows.Forms.Label();
            this._LblCurrentFwVersion = new System.Windows.Forms.Label();
            this._GbxHexFile = new System.Windows.Forms.GroupBox();
            this._BtnSelectFile = new System.Windows.Forms.Button();
            this._TbxFilePath = new System.Windows.Forms.TextBox();
            this._BtnUpdate = new System.Windows.Forms.Button();
            this._CbxEmergencyUpdate = new System.Windows.Forms.CheckBox();
            this._ProgressBar = new System.Windows.Forms.ProgressBar();
            this.timUpdateProgress = new System.Windows.Forms.Timer(this.components);
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this._GbxCurrentVersion.SuspendLayout();
            this._GbxHexFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(52, 13);
            label1.TabIndex = 0;
            label1.Text = "Firmware:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 31);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 13);
            label2.TabIndex = 1;
            label2.Text = "HW:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 46);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(46, 13);
            label3.TabIndex = 2;
            label3.Text = "SHDLC:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 20);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(42, 13);
            label4.TabIndex = 17;
            label4.Text = "Hexfile:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(14, 147);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(89, 13);
            label5.TabIndex = 18;
            label5.Text = "Update Progress:";
            // 
            // _BtnClose
            // 
            this._BtnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._BtnClose.Location = new System.Drawing.Point(452, 221);
            this._BtnClose.MinimumSize = new System.Drawing.Size(75, 23);
            this._BtnClose.Name = "_BtnClose";
            this._BtnClose.Size = new System.Drawing.Size(75, 23);
            this._BtnClose.TabIndex = 1;
            this._BtnClose.Text = "Close";
            this._BtnClose.UseVisualStyleBackColor = true;
            this._BtnClose.Click += new System.EventHandler(this._BtnClose_Click);
            // 
            // _GbxCurrentVersion
            // 
            this._GbxCurrentVersion.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._GbxCurrentVersion.Controls.Add(this._LblCurrentShdlcVersion);
            this._GbxCurrentVersion.Controls.Add(this._LblCurrentHwVersion);
            this._GbxCurrentVersion.Controls.Add(this._LblCurrentFwVersion);
            this._GbxCurrentVersion.Controls.Add(label3);
            this._GbxCurrentVersion.Controls.Add(label2);
            this._GbxCurrentVersion.Controls.Add(label1);
            this._GbxCurrentVersion.Location = new System.Drawing.Point(8, 8);
            this._GbxCurrentVersion.Name = "_GbxCurrentVersion";
            this._GbxCurrentVersion.Size = new System.Drawing.Size(529, 66);
            this._GbxCurrentVersion.TabIndex = 2;
            this._GbxCurrentVersion.TabStop = false;
            this._GbxCurrentVersion.Text = "Current Version on Device";
            // 
            // _LblCurrentShdlcVersion
            // 
            this._LblCurrentShdlcVersion.AutoSize = true;
            this._LblCurrentShdlcVersion.Location = new System.Drawing.Point(64, 46);
            this._LblCurrentShdlcVersion.Name = "_LblCurrentShdlcVersion";
            this._LblCurrentShdlcVersion.Size = new System.Drawing.Size(10, 13);
            this._LblCurrentShdlcVersion.TabIndex = 5;
            this._LblCurrentShdlcVersion.Text = "-";
            // 
            // _LblCurrentHwVersion
            // 
            this._LblCurrentHwVersion.AutoSize = true;
            this._LblCurrentHwVersion.Location = new System.Drawing.Point(64, 31);
            this._LblCurrentHwVersion.Name = "_LblCurrentHwVersion";
            this._LblCurrentHwVersion.Size = new System.Drawing.Size(10, 13);
            this._LblCurrentHwVersion.TabIndex = 4;
            this._LblCurrentHwVersion.Text = "-";
            // 
            // _LblCurrentFwVersion
            // 
            this._LblCurrentFwVersion.AutoSize = true;
            this._LblCurrentFwVersion.Location = new System.Drawing.Point(64, 16);
            this._LblCurrentFwVersion.Name = "_LblCurrentFwVersion";
            this._LblCurrentFwVersion.Size = new System.Drawing.Size(10, 13);
            this._LblCurrentFwVersion.TabIndex = 3;
            this._LblCurrentFwVersion.Text = "-";
            // 
            // _GbxHexFile
            // 
            this._GbxHexFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._GbxHexFile.Controls.Add(this._BtnSelectFile);
            this._GbxHexFile.Controls.Add(label4);
            this._GbxHexFile.Controls.Add(this._TbxFilePath);
            this._GbxHexFile.Location = new System.Drawing.Point(8, 80);
            this._GbxHexFile.Name = "_GbxHexFile";
            this._GbxHexFile.Size = new System.Drawing.Size(529, 47);
            this._GbxHexFile.TabIndex = 3;
            this._GbxHexFile.TabStop = false;
            this._GbxHexFile.Text = "HEX-File for Update";
            // 
            // _BtnSelectFile
            // 
            this._BtnSelectFile.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._BtnSelectFile.Location = new System.Drawing.Point(465, 16);
            this._BtnSelectFile.Name = "_BtnSelectFile";
            this._BtnSelectFile.Size = new System.Drawing.Size(54, 20);
            this._BtnSelectFile.TabIndex = 18;
            this._BtnSelectFile.Text = "Browse";
            this._BtnSelectFile.UseVisualStyleBackColor = true;
            this._BtnSelectFile.Click += new System.EventHandler(this._BtnSelectFile_Click);
            // 
            // _TbxFilePath
            // 
            this._TbxFilePath.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._TbxFilePath.Location = new System.Drawing.Point(67, 17);
            this._TbxFilePath.Name = "_TbxFilePath";
            this._TbxFilePath.Size = new System.Drawing.Size(388, 20);
            this._TbxFilePath.TabIndex = 16;
            this._TbxFilePath.TextChanged += new System.EventHandler(this._TbxFilePath_TextChanged);
            // 
            // _BtnUpdate
            // 
            this._BtnUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._BtnUpdate.Location = new System.Drawing.Point(371, 221);
            this._BtnUpdate.MinimumSize = new System.Drawing.Size(75, 23);
            this._BtnUpdate.Name = "_BtnUpdate";
            this._BtnUpdate.Size = new System.Drawing.Size(75, 23);
            this._BtnUpdate.TabIndex = 4;
            this._BtnUpdate.Text = "Update";
            this._BtnUpdate.UseVisualStyleBackColor = true;
            this._BtnUpdate.Click += new System.EventHandler(this._BtnUpdate_Click);
            // 
            // _CbxEmergencyUpdate
            // 
            this._CbxEmergencyUpdate.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._CbxEmergencyUpdate.AutoSize = true;
            this._CbxEmergencyUpdate.Location = new System.Drawing.Point(248, 225);
            this._CbxEmergencyUpdate.Name = "_CbxEmergencyUpdate";
            this._CbxEmergencyUpdate.Size = new System.Drawing.Size(117, 17);
            this._CbxEmergencyUpdate.TabIndex = 5;
            this._CbxEmergencyUpdate.Text = "Emergency Update";
            this._CbxEmergencyUpdate.UseVisualStyleBackColor = true;
            // 
            // _ProgressBar
            // 
            this._ProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._ProgressBar.Location = new System.Drawing.Point(17, 163);
            this._ProgressBar.Maximum = 10000;
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.Size = new System.Drawing.Size(510, 23);
            this._ProgressBar.TabIndex = 9;
            // 
            // timUpdateProgress
            // 
            this.timUpdateProgress.Enabled = true;
            this.timUpdateProgress.Tick += new System.EventHandler(this.timUpdateProgress_Tick);
            // 
            // FirmwareUpdateForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 271);
            this.ControlBox = false;
            this.Controls.Add(this._CbxEmergencyUpdate);
            this.Controls.Add(this._BtnUpdate);
            this.Controls.Add(this._BtnClose);
            this.Controls.Add(label5);
            this.Controls.Add(this._ProgressBar);
            this.Controls.Add(this._GbxHexFile);
            this.Controls.Add(this._GbxCurrentVersion);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(322, 279);
            this.Name = "FirmwareUpdateForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Update";
            this.Resize += new System.EventHandler(this.FirmwareUpdateForm_Resize);
            this._GbxCurrentVersion.ResumeLayout(false);
            this._GbxCurrentVersion.PerformLayout();
            this._GbxHexFile.ResumeLayout(false);
            this._GbxHexFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button _BtnClose;
        private System.Windows.Forms.GroupBox _GbxCurrentVersion;
        private System.Windows.Forms.Label _LblCurrentShdlcVersion;
        private System.Windows.Forms.Label _LblCurrentHwVersion;
        private System.Windows.Forms.Label _LblCurrentFwVersion;
        private System.Windows.Forms.GroupBox _GbxHexFile;
        private System.Windows.Forms.Button _BtnSelectFile;
        private System.Windows.Forms.TextBox _TbxFilePath;
        private System.Windows.Forms.Button _BtnUpdate;
        private System.Windows.Forms.CheckBox _CbxEmergencyUpdate;
        private System.Windows.Forms.ProgressBar _ProgressBar;
        private System.Windows.Forms.Timer timUpdateProgress;
    }
}
