namespace SFC5xxx_GuiComponents
{
    partial class SignalBufferConfigUser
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
            this._LblSignal3 = new System.Windows.Forms.Label();
            this._LblSignal2 = new System.Windows.Forms.Label();
            this._LblSignal1 = new System.Windows.Forms.Label();
            this._GbxSignalBufferConfig = new System.Windows.Forms.GroupBox();
            this._NumUpDownSlowdownFactor = new System.Windows.Forms.NumericUpDown();
            this._Unit3 = new System.Windows.Forms.Label();
            this._Unit2 = new System.Windows.Forms.Label();
            this._Unit1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label4 = new System.Windows.Forms.Label();
            this._GbxSignalBufferConfig.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownSlowdownFactor)).BeginInit();
            this.SuspendLayout();
            // 
            // label3
            // 
            label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(377, 37);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(20, 13);
            label3.TabIndex = 23;
            label3.Text = "ms";
            // 
            // label8
            // 
            label8.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(328, 19);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(126, 13);
            label8.TabIndex = 15;
            label8.Text = "Buffer a value every:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(6, 19);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(116, 13);
            label4.TabIndex = 3;
            label4.Text = "Signals and Colors:";
            // 
            // _LblSignal3
            // 
            this._LblSignal3.AutoSize = true;
            this._LblSignal3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblSignal3.Location = new System.Drawing.Point(6, 71);
            this._LblSignal3.Name = "_LblSignal3";
            this._LblSignal3.Size = new System.Drawing.Size(53, 13);
            this._LblSignal3.TabIndex = 6;
            this._LblSignal3.Text = "Signal 3";
            // 
            // _LblSignal2
            // 
            this._LblSignal2.AutoSize = true;
            this._LblSignal2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblSignal2.Location = new System.Drawing.Point(6, 54);
            this._LblSignal2.Name = "_LblSignal2";
            this._LblSignal2.Size = new System.Drawing.Size(53, 13);
            this._LblSignal2.TabIndex = 5;
            this._LblSignal2.Text = "Signal 2";
            // 
            // _LblSignal1
            // 
            this._LblSignal1.AutoSize = true;
            this._LblSignal1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblSignal1.Location = new System.Drawing.Point(6, 37);
            this._LblSignal1.Name = "_LblSignal1";
            this._LblSignal1.Size = new System.Drawing.Size(53, 13);
            this._LblSignal1.TabIndex = 4;
            this._LblSignal1.Text = "Signal 1";
            // 
            // _GbxSignalBufferConfig
            // 
            this._GbxSignalBufferConfig.Controls.Add(label3);
            this._GbxSignalBufferConfig.Controls.Add(label8);
            this._GbxSignalBufferConfig.Controls.Add(this._NumUpDownSlowdownFactor);
            this._GbxSignalBufferConfig.Controls.Add(this._Unit3);
            this._GbxSignalBufferConfig.Controls.Add(this._Unit2);
            this._GbxSignalBufferConfig.Controls.Add(this._Unit1);
            this._GbxSignalBufferConfig.Controls.Add(this._LblSignal3);
            this._GbxSignalBufferConfig.Controls.Add(this._LblSignal2);
            this._GbxSignalBufferConfig.Controls.Add(this._LblSignal1);
            this._GbxSignalBufferConfig.Controls.Add(label4);
            this._GbxSignalBufferConfig.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GbxSignalBufferConfig.Location = new System.Drawing.Point(0, 0);
            this._GbxSignalBufferConfig.Name = "_GbxSignalBufferConfig";
            this._GbxSignalBufferConfig.Size = new System.Drawing.Size(469, 92);
            this._GbxSignalBufferConfig.TabIndex = 4;
            this._GbxSignalBufferConfig.TabStop = false;
            this._GbxSignalBufferConfig.Text = "Device Signal Buffer Configuration";
            // 
            // _NumUpDownSlowdownFactor
            // 
            this._NumUpDownSlowdownFactor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._NumUpDownSlowdownFactor.Location = new System.Drawing.Point(331, 35);
            this._NumUpDownSlowdownFactor.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this._NumUpDownSlowdownFactor.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._NumUpDownSlowdownFactor.Name = "_NumUpDownSlowdownFactor";
            this._NumUpDownSlowdownFactor.Size = new System.Drawing.Size(40, 20);
            this._NumUpDownSlowdownFactor.TabIndex = 14;
            this._NumUpDownSlowdownFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._NumUpDownSlowdownFactor.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this._NumUpDownSlowdownFactor.ValueChanged += new System.EventHandler(this._NumUpDownSlowdownFactor_ValueChanged);
            // 
            // _Unit3
            // 
            this._Unit3.AutoSize = true;
            this._Unit3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Unit3.Location = new System.Drawing.Point(148, 71);
            this._Unit3.Name = "_Unit3";
            this._Unit3.Size = new System.Drawing.Size(30, 13);
            this._Unit3.TabIndex = 11;
            this._Unit3.Text = "[unit]";
            // 
            // _Unit2
            // 
            this._Unit2.AutoSize = true;
            this._Unit2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Unit2.Location = new System.Drawing.Point(148, 54);
            this._Unit2.Name = "_Unit2";
            this._Unit2.Size = new System.Drawing.Size(30, 13);
            this._Unit2.TabIndex = 10;
            this._Unit2.Text = "[unit]";
            // 
            // _Unit1
            // 
            this._Unit1.AutoSize = true;
            this._Unit1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._Unit1.Location = new System.Drawing.Point(148, 37);
            this._Unit1.Name = "_Unit1";
            this._Unit1.Size = new System.Drawing.Size(30, 13);
            this._Unit1.TabIndex = 9;
            this._Unit1.Text = "[unit]";
            // 
            // SignalBufferConfigUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._GbxSignalBufferConfig);
            this.MinimumSize = new System.Drawing.Size(0, 92);
            this.Name = "SignalBufferConfigUser";
            this.Size = new System.Drawing.Size(469, 92);
            this._GbxSignalBufferConfig.ResumeLayout(false);
            this._GbxSignalBufferConfig.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownSlowdownFactor)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox _GbxSignalBufferConfig;
        private System.Windows.Forms.NumericUpDown _NumUpDownSlowdownFactor;
        private System.Windows.Forms.Label _Unit3;
        private System.Windows.Forms.Label _Unit2;
        private System.Windows.Forms.Label _Unit1;
        private System.Windows.Forms.Label _LblSignal3;
        private System.Windows.Forms.Label _LblSignal2;
        private System.Windows.Forms.Label _LblSignal1;

    }
}
