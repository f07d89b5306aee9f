namespace SFC5xxx_GuiComponents
{
    partial class SetpointGeneartorConfigForm
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.Label _LblWaveform;
            System.Windows.Forms.Label _LblUnit2;
            System.Windows.Forms.Label _LblUnit1;
            this._LblSpLowRange = new System.Windows.Forms.Label();
            this._LblSpHighRange = new System.Windows.Forms.Label();
            this._BtnCancel = new System.Windows.Forms.Button();
            this._BtnOk = new System.Windows.Forms.Button();
            this._CbxWaveform = new System.Windows.Forms.ComboBox();
            this._LblSpLow = new System.Windows.Forms.Label();
            this._TbxSpLow = new System.Windows.Forms.TextBox();
            this._TbxSpHigh = new System.Windows.Forms.TextBox();
            this._TbxTHighMs = new System.Windows.Forms.TextBox();
            this._TbxTLowMs = new System.Windows.Forms.TextBox();
            this._LblSpHigh = new System.Windows.Forms.Label();
            this._LblTHigh = new System.Windows.Forms.Label();
            this._LblTLow = new System.Windows.Forms.Label();
            _LblWaveform = new System.Windows.Forms.Label();
            _LblUnit2 = new System.Windows.Forms.Label();
            _LblUnit1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label4
            // 
            _LblWaveform.AutoSize = true;
            _LblWaveform.Location = new System.Drawing.Point(12, 21);
            _LblWaveform.Name = "label4";
            _LblWaveform.Size = new System.Drawing.Size(59, 13);
            _LblWaveform.TabIndex = 18;
            _LblWaveform.Text = "Waveform:";
            // 
            // label3
            // 
            _LblUnit2.AutoSize = true;
            _LblUnit2.Location = new System.Drawing.Point(214, 110);
            _LblUnit2.Name = "label3";
            _LblUnit2.Size = new System.Drawing.Size(26, 13);
            _LblUnit2.TabIndex = 30;
            _LblUnit2.Text = "[ms]";
            // 
            // label5
            // 
            _LblUnit1.AutoSize = true;
            _LblUnit1.Location = new System.Drawing.Point(214, 136);
            _LblUnit1.Name = "label5";
            _LblUnit1.Size = new System.Drawing.Size(26, 13);
            _LblUnit1.TabIndex = 31;
            _LblUnit1.Text = "[ms]";
            // 
            // _LblSpLowRange
            // 
            this._LblSpLowRange.AutoSize = true;
            this._LblSpLowRange.Location = new System.Drawing.Point(214, 58);
            this._LblSpLowRange.Name = "_LblSpLowRange";
            this._LblSpLowRange.Size = new System.Drawing.Size(58, 13);
            this._LblSpLowRange.TabIndex = 28;
            this._LblSpLowRange.Text = "[0.0 ... 1.0]";
            // 
            // _LblSpHighRange
            // 
            this._LblSpHighRange.AutoSize = true;
            this._LblSpHighRange.Location = new System.Drawing.Point(214, 84);
            this._LblSpHighRange.Name = "_LblSpHighRange";
            this._LblSpHighRange.Size = new System.Drawing.Size(58, 13);
            this._LblSpHighRange.TabIndex = 29;
            this._LblSpHighRange.Text = "[0.0 ... 1.0]";
            // 
            // _BtnCancel
            // 
            this._BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnCancel.Location = new System.Drawing.Point(124, 173);
            this._BtnCancel.Name = "_BtnCancel";
            this._BtnCancel.Size = new System.Drawing.Size(75, 23);
            this._BtnCancel.TabIndex = 6;
            this._BtnCancel.Text = "Cancel";
            this._BtnCancel.UseVisualStyleBackColor = true;
            this._BtnCancel.Click += new System.EventHandler(this._BtnCancel_Click);
            // 
            // _BtnOk
            // 
            this._BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnOk.Location = new System.Drawing.Point(212, 173);
            this._BtnOk.Name = "_BtnOk";
            this._BtnOk.Size = new System.Drawing.Size(121, 23);
            this._BtnOk.TabIndex = 7;
            this._BtnOk.Text = "OK (Write to Device)";
            this._BtnOk.UseVisualStyleBackColor = true;
            this._BtnOk.Click += new System.EventHandler(this._BtnOk_Click);
            // 
            // _CbxWaveform
            // 
            this._CbxWaveform.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxWaveform.FormattingEnabled = true;
            this._CbxWaveform.Location = new System.Drawing.Point(129, 18);
            this._CbxWaveform.Name = "_CbxWaveform";
            this._CbxWaveform.Size = new System.Drawing.Size(188, 21);
            this._CbxWaveform.TabIndex = 1;
            this._CbxWaveform.SelectedIndexChanged += new System.EventHandler(this._CbxWaveform_SelectedIndexChanged);
            this._CbxWaveform.Format += new System.Windows.Forms.ListControlConvertEventHandler(this._CbxWaveform_Format);
            // 
            // _LblSpLow
            // 
            this._LblSpLow.AutoSize = true;
            this._LblSpLow.Location = new System.Drawing.Point(12, 58);
            this._LblSpLow.Name = "_LblSpLow";
            this._LblSpLow.Size = new System.Drawing.Size(40, 13);
            this._LblSpLow.TabIndex = 20;
            this._LblSpLow.Text = "SpLow";
            // 
            // _TbxSpLow
            // 
            this._TbxSpLow.Location = new System.Drawing.Point(129, 55);
            this._TbxSpLow.Name = "_TbxSpLow";
            this._TbxSpLow.Size = new System.Drawing.Size(79, 20);
            this._TbxSpLow.TabIndex = 2;
            this._TbxSpLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _TbxSpHigh
            // 
            this._TbxSpHigh.Location = new System.Drawing.Point(129, 81);
            this._TbxSpHigh.Name = "_TbxSpHigh";
            this._TbxSpHigh.Size = new System.Drawing.Size(79, 20);
            this._TbxSpHigh.TabIndex = 3;
            this._TbxSpHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _TbxTHighMs
            // 
            this._TbxTHighMs.Location = new System.Drawing.Point(129, 107);
            this._TbxTHighMs.Name = "_TbxTHighMs";
            this._TbxTHighMs.Size = new System.Drawing.Size(79, 20);
            this._TbxTHighMs.TabIndex = 4;
            this._TbxTHighMs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _TbxTLowMs
            // 
            this._TbxTLowMs.Location = new System.Drawing.Point(129, 133);
            this._TbxTLowMs.Name = "_TbxTLowMs";
            this._TbxTLowMs.Size = new System.Drawing.Size(79, 20);
            this._TbxTLowMs.TabIndex = 5;
            this._TbxTLowMs.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _LblSpHigh
            // 
            this._LblSpHigh.AutoSize = true;
            this._LblSpHigh.Location = new System.Drawing.Point(12, 84);
            this._LblSpHigh.Name = "_LblSpHigh";
            this._LblSpHigh.Size = new System.Drawing.Size(42, 13);
            this._LblSpHigh.TabIndex = 25;
            this._LblSpHigh.Text = "SpHigh";
            // 
            // _LblTHigh
            // 
            this._LblTHigh.AutoSize = true;
            this._LblTHigh.Location = new System.Drawing.Point(12, 110);
            this._LblTHigh.Name = "_LblTHigh";
            this._LblTHigh.Size = new System.Drawing.Size(50, 13);
            this._LblTHigh.TabIndex = 26;
            this._LblTHigh.Text = "THighMs";
            // 
            // _LblTLow
            // 
            this._LblTLow.AutoSize = true;
            this._LblTLow.Location = new System.Drawing.Point(12, 136);
            this._LblTLow.Name = "_LblTLow";
            this._LblTLow.Size = new System.Drawing.Size(48, 13);
            this._LblTLow.TabIndex = 27;
            this._LblTLow.Text = "TLowMs";
            // 
            // SetpointGeneartorConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 208);
            this.ControlBox = false;
            this.Controls.Add(_LblUnit1);
            this.Controls.Add(_LblUnit2);
            this.Controls.Add(this._LblSpHighRange);
            this.Controls.Add(this._LblSpLowRange);
            this.Controls.Add(this._LblTLow);
            this.Controls.Add(this._LblTHigh);
            this.Controls.Add(this._LblSpHigh);
            this.Controls.Add(this._TbxTLowMs);
            this.Controls.Add(this._TbxTHighMs);
            this.Controls.Add(this._TbxSpHigh);
            this.Controls.Add(this._TbxSpLow);
            this.Controls.Add(this._LblSpLow);
            this.Controls.Add(this._CbxWaveform);
            this.Controls.Add(_LblWaveform);
            this.Controls.Add(this._BtnCancel);
            this.Controls.Add(this._BtnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SetpointGeneartorConfigForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Setpoint Generator Configuration";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button _BtnCancel;
        private System.Windows.Forms.Button _BtnOk;
        private System.Windows.Forms.ComboBox _CbxWaveform;
        private System.Windows.Forms.Label _LblSpLow;
        private System.Windows.Forms.TextBox _TbxSpLow;
        private System.Windows.Forms.TextBox _TbxSpHigh;
        private System.Windows.Forms.TextBox _TbxTHighMs;
        private System.Windows.Forms.TextBox _TbxTLowMs;
        private System.Windows.Forms.Label _LblSpHigh;
        private System.Windows.Forms.Label _LblTHigh;
        private System.Windows.Forms.Label _LblTLow;
        private System.Windows.Forms.Label _LblSpLowRange;
        private System.Windows.Forms.Label _LblSpHighRange;
    }
}
