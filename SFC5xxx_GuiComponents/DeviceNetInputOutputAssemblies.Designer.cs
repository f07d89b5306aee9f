namespace SFC5xxx_GuiComponents
{
	partial class DeviceNetInputOutputAssemblies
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
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this._BtnWriteToDevice = new System.Windows.Forms.Button();
            this._BtnReadFromDevice = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this._CbxProduce = new System.Windows.Forms.ComboBox();
            this._PbxProduce = new System.Windows.Forms.PictureBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this._PbxConsume = new System.Windows.Forms.PictureBox();
            this._CbxConsume = new System.Windows.Forms.ComboBox();
            this.groupBox4.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PbxProduce)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._PbxConsume)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this._BtnWriteToDevice);
            this.groupBox4.Controls.Add(this._BtnReadFromDevice);
            this.groupBox4.Controls.Add(this.label3);
            this.groupBox4.Controls.Add(this.groupBox2);
            this.groupBox4.Controls.Add(this.groupBox3);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 0);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(972, 155);
            this.groupBox4.TabIndex = 38;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "DeviceNet: Polled IO Consume/Produce Assemblies";
            // 
            // _BtnWriteToDevice
            // 
            this._BtnWriteToDevice.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._BtnWriteToDevice.Enabled = false;
            this._BtnWriteToDevice.Location = new System.Drawing.Point(834, 124);
            this._BtnWriteToDevice.Name = "_BtnWriteToDevice";
            this._BtnWriteToDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnWriteToDevice.TabIndex = 40;
            this._BtnWriteToDevice.Text = "Write to Device";
            this._BtnWriteToDevice.UseVisualStyleBackColor = true;
            this._BtnWriteToDevice.Click += new System.EventHandler(this._BtnWriteToDevice_Click);
            // 
            // _BtnReadFromDevice
            // 
            this._BtnReadFromDevice.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this._BtnReadFromDevice.Location = new System.Drawing.Point(697, 124);
            this._BtnReadFromDevice.Name = "_BtnReadFromDevice";
            this._BtnReadFromDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnReadFromDevice.TabIndex = 39;
            this._BtnReadFromDevice.Text = "Read from Device";
            this._BtnReadFromDevice.UseVisualStyleBackColor = true;
            this._BtnReadFromDevice.Click += new System.EventHandler(this._BtnReadFromDevice_Click);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(12, 127);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(362, 15);
            this.label3.TabIndex = 38;
            this.label3.Text = "See document: \"SFC5xxx DeviceNet Communication Interface Reference\"\r\n";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this._CbxProduce);
            this.groupBox2.Controls.Add(this._PbxProduce);
            this.groupBox2.Location = new System.Drawing.Point(444, 19);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(507, 98);
            this.groupBox2.TabIndex = 36;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Produce";
            // 
            // _CbxProduce
            // 
            this._CbxProduce.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxProduce.FormattingEnabled = true;
            this._CbxProduce.Items.AddRange(new object[] {
            "Input Assembly 2",
            "Input Assembly 6",
            "Input Assembly 14",
            "Input Assembly 18"});
            this._CbxProduce.Location = new System.Drawing.Point(6, 19);
            this._CbxProduce.Name = "_CbxProduce";
            this._CbxProduce.Size = new System.Drawing.Size(131, 21);
            this._CbxProduce.TabIndex = 36;
            this._CbxProduce.SelectedIndexChanged += new System.EventHandler(this._CbxProduce_SelectedIndexChanged);
            // 
            // _PbxProduce
            // 
            this._PbxProduce.Location = new System.Drawing.Point(6, 46);
            this._PbxProduce.Name = "_PbxProduce";
            this._PbxProduce.Size = new System.Drawing.Size(495, 47);
            this._PbxProduce.TabIndex = 42;
            this._PbxProduce.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this._PbxConsume);
            this.groupBox3.Controls.Add(this._CbxConsume);
            this.groupBox3.Location = new System.Drawing.Point(6, 19);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(432, 98);
            this.groupBox3.TabIndex = 37;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Consume";
            // 
            // _PbxConsume
            // 
            this._PbxConsume.Location = new System.Drawing.Point(6, 46);
            this._PbxConsume.Name = "_PbxConsume";
            this._PbxConsume.Size = new System.Drawing.Size(420, 47);
            this._PbxConsume.TabIndex = 45;
            this._PbxConsume.TabStop = false;
            // 
            // _CbxConsume
            // 
            this._CbxConsume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxConsume.FormattingEnabled = true;
            this._CbxConsume.Items.AddRange(new object[] {
            "Output Assembly 7",
            "Output Assembly 8",
            "Output Assembly 19",
            "Output Assembly 20"});
            this._CbxConsume.Location = new System.Drawing.Point(6, 19);
            this._CbxConsume.Name = "_CbxConsume";
            this._CbxConsume.Size = new System.Drawing.Size(131, 21);
            this._CbxConsume.TabIndex = 44;
            this._CbxConsume.SelectedIndexChanged += new System.EventHandler(this._CbxConsume_SelectedIndexChanged);
            // 
            // DeviceNetInputOutputAssemblies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.groupBox4);
            this.MinimumSize = new System.Drawing.Size(0, 155);
            this.Name = "DeviceNetInputOutputAssemblies";
            this.Size = new System.Drawing.Size(972, 155);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._PbxProduce)).EndInit();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._PbxConsume)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button _BtnWriteToDevice;
        private System.Windows.Forms.Button _BtnReadFromDevice;
        private System.Windows.Forms.ComboBox _CbxProduce;
        private System.Windows.Forms.PictureBox _PbxConsume;
        private System.Windows.Forms.ComboBox _CbxConsume;
        private System.Windows.Forms.PictureBox _PbxProduce;
	}
}
