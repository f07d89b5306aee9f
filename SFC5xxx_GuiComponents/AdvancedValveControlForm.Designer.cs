namespace SFC5xxx_GuiComponents
{
    partial class AdvancedValveControlForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this._BtnClose = new System.Windows.Forms.Button();
            this._GbxValveControlMode = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this._BtnApplyUserDefinedValue = new System.Windows.Forms.Button();
            this._TbxUserDefinedValue = new System.Windows.Forms.TextBox();
            this._RbtnUserDefinedValue = new System.Windows.Forms.RadioButton();
            this._RbtnHoldVoltage = new System.Windows.Forms.RadioButton();
            this._RbtnForceOpen = new System.Windows.Forms.RadioButton();
            this._RbtnForceClose = new System.Windows.Forms.RadioButton();
            this._RbtnFlowController = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._GbxValveControlMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // _BtnClose
            // 
            this._BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._BtnClose.Location = new System.Drawing.Point(278, 254);
            this._BtnClose.Name = "_BtnClose";
            this._BtnClose.Size = new System.Drawing.Size(85, 23);
            this._BtnClose.TabIndex = 122;
            this._BtnClose.Text = "Close";
            this._BtnClose.UseVisualStyleBackColor = true;
            this._BtnClose.Click += new System.EventHandler(this._BtnClose_Click);
            // 
            // _GbxValveControlMode
            // 
            this._GbxValveControlMode.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxValveControlMode.Controls.Add(this.label2);
            this._GbxValveControlMode.Controls.Add(this._BtnApplyUserDefinedValue);
            this._GbxValveControlMode.Controls.Add(this._TbxUserDefinedValue);
            this._GbxValveControlMode.Controls.Add(this._RbtnUserDefinedValue);
            this._GbxValveControlMode.Controls.Add(this._RbtnHoldVoltage);
            this._GbxValveControlMode.Controls.Add(this._RbtnForceOpen);
            this._GbxValveControlMode.Controls.Add(this._RbtnForceClose);
            this._GbxValveControlMode.Controls.Add(this._RbtnFlowController);
            this._GbxValveControlMode.Location = new System.Drawing.Point(12, 101);
            this._GbxValveControlMode.Name = "_GbxValveControlMode";
            this._GbxValveControlMode.Size = new System.Drawing.Size(351, 147);
            this._GbxValveControlMode.TabIndex = 145;
            this._GbxValveControlMode.TabStop = false;
            this._GbxValveControlMode.Text = "Current Valve Control Mode:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(226, 118);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(40, 13);
            this.label2.TabIndex = 152;
            this.label2.Text = "[0 ... 1]";
            // 
            // _BtnApplyUserDefinedValue
            // 
            this._BtnApplyUserDefinedValue.Location = new System.Drawing.Point(272, 113);
            this._BtnApplyUserDefinedValue.Name = "_BtnApplyUserDefinedValue";
            this._BtnApplyUserDefinedValue.Size = new System.Drawing.Size(65, 23);
            this._BtnApplyUserDefinedValue.TabIndex = 151;
            this._BtnApplyUserDefinedValue.Text = "Apply";
            this._BtnApplyUserDefinedValue.UseVisualStyleBackColor = true;
            this._BtnApplyUserDefinedValue.Click += new System.EventHandler(this._BtnApplyUserDefinedValue_Click);
            // 
            // _TbxUserDefinedValue
            // 
            this._TbxUserDefinedValue.Location = new System.Drawing.Point(141, 115);
            this._TbxUserDefinedValue.Name = "_TbxUserDefinedValue";
            this._TbxUserDefinedValue.Size = new System.Drawing.Size(79, 20);
            this._TbxUserDefinedValue.TabIndex = 150;
            this._TbxUserDefinedValue.Text = "0";
            this._TbxUserDefinedValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this._TbxUserDefinedValue_KeyPress);
            // 
            // _RbtnUserDefinedValue
            // 
            this._RbtnUserDefinedValue.AutoSize = true;
            this._RbtnUserDefinedValue.Location = new System.Drawing.Point(15, 116);
            this._RbtnUserDefinedValue.Name = "_RbtnUserDefinedValue";
            this._RbtnUserDefinedValue.Size = new System.Drawing.Size(120, 17);
            this._RbtnUserDefinedValue.TabIndex = 149;
            this._RbtnUserDefinedValue.Text = "User Defined Value:";
            this._RbtnUserDefinedValue.UseVisualStyleBackColor = true;
            this._RbtnUserDefinedValue.Click += new System.EventHandler(this._Rbtn_Click);
            // 
            // _RbtnHoldVoltage
            // 
            this._RbtnHoldVoltage.AutoSize = true;
            this._RbtnHoldVoltage.Location = new System.Drawing.Point(15, 93);
            this._RbtnHoldVoltage.Name = "_RbtnHoldVoltage";
            this._RbtnHoldVoltage.Size = new System.Drawing.Size(116, 17);
            this._RbtnHoldVoltage.TabIndex = 148;
            this._RbtnHoldVoltage.Text = "Hold Valve Voltage";
            this._RbtnHoldVoltage.UseVisualStyleBackColor = true;
            this._RbtnHoldVoltage.Click += new System.EventHandler(this._Rbtn_Click);
            // 
            // _RbtnForceOpen
            // 
            this._RbtnForceOpen.AutoSize = true;
            this._RbtnForceOpen.Location = new System.Drawing.Point(15, 70);
            this._RbtnForceOpen.Name = "_RbtnForceOpen";
            this._RbtnForceOpen.Size = new System.Drawing.Size(171, 17);
            this._RbtnForceOpen.TabIndex = 147;
            this._RbtnForceOpen.Text = "Force Completely Open (purge)";
            this._RbtnForceOpen.UseVisualStyleBackColor = true;
            this._RbtnForceOpen.Click += new System.EventHandler(this._Rbtn_Click);
            // 
            // _RbtnForceClose
            // 
            this._RbtnForceClose.AutoSize = true;
            this._RbtnForceClose.Location = new System.Drawing.Point(15, 47);
            this._RbtnForceClose.Name = "_RbtnForceClose";
            this._RbtnForceClose.Size = new System.Drawing.Size(81, 17);
            this._RbtnForceClose.TabIndex = 146;
            this._RbtnForceClose.Text = "Force Close";
            this._RbtnForceClose.UseVisualStyleBackColor = true;
            this._RbtnForceClose.Click += new System.EventHandler(this._Rbtn_Click);
            // 
            // _RbtnFlowController
            // 
            this._RbtnFlowController.AutoSize = true;
            this._RbtnFlowController.Checked = true;
            this._RbtnFlowController.Location = new System.Drawing.Point(15, 24);
            this._RbtnFlowController.Name = "_RbtnFlowController";
            this._RbtnFlowController.Size = new System.Drawing.Size(157, 17);
            this._RbtnFlowController.TabIndex = 145;
            this._RbtnFlowController.TabStop = true;
            this._RbtnFlowController.Text = "Use Flow Controller (default)";
            this._RbtnFlowController.UseVisualStyleBackColor = true;
            this._RbtnFlowController.Click += new System.EventHandler(this._Rbtn_Click);
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.Red;
            this.label4.Location = new System.Drawing.Point(12, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(351, 46);
            this.label4.TabIndex = 146;
            this.label4.Text = "With this feature it's possible to operate outside the calibrated flow range of the MFC device. If a flow outside the calibrated range is reached, the flow may be no longer measured correctly.";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(351, 30);
            this.label1.TabIndex = 147;
            this.label1.Text = "Here you can choose in which mode the valve should operate.\r\nThis setting is volatile, so a device reset will restore the default mode.";
            // 
            // AdvancedValveControlForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(375, 289);
            this.Controls.Add(this.label4);
            this.Controls.Add(this._GbxValveControlMode);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._BtnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvancedValveControlForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Advanced Valve Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AdvancedValveControlForm_FormClosing);
            this._GbxValveControlMode.ResumeLayout(false);
            this._GbxValveControlMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button _BtnClose;
        private System.Windows.Forms.GroupBox _GbxValveControlMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button _BtnApplyUserDefinedValue;
        private System.Windows.Forms.TextBox _TbxUserDefinedValue;
        private System.Windows.Forms.RadioButton _RbtnUserDefinedValue;
        private System.Windows.Forms.RadioButton _RbtnHoldVoltage;
        private System.Windows.Forms.RadioButton _RbtnForceOpen;
        private System.Windows.Forms.RadioButton _RbtnForceClose;
        private System.Windows.Forms.RadioButton _RbtnFlowController;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
    }
}
