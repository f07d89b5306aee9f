/*
 * Lets the user edit four zero-point recalibration settings, then either keep them with Start or
 * roll them back. Each change goes straight into Properties.Settings.Default through data
 * bindings. Because edits land in the settings while the dialog is open, OnVisibleChanged
 * snapshots all four values when the form is shown, and _BtnAbort_Click writes that snapshot back.
 * OnFormClosing sends every close other than Start through the same restore. The form never calls
 * Save on the settings.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace SFC5xxx_GuiComponents
{

	public class FlowRecalibrationAuto0PointSettingsForm : Form
	{
		#region " Private Fields "
		/// <summary>
		/// Snapshot taken on each show and read only by the restore.
		/// </summary>
		bool _BackupFloodBeforeStart;
		int _BackupFloodingDuration;
		int _BackupFloodingPercentOfFullScale;
		int _BackupFloodingWaitAfterValveClose;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown _NumUpDownFloodingDuration;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.NumericUpDown _NumUpDownPercentOfFuleScale;
		private System.Windows.Forms.CheckBox _CbxFloodBeforeStart;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown _NumUpDownWaitTime;
		private System.Windows.Forms.Button _BtnAbort;
		private System.Windows.Forms.Button _BtnOK;
		#endregion

		#region " Constructors "
		public FlowRecalibrationAuto0PointSettingsForm()
		{
			InitializeComponent();
		}
		#endregion

		#region " Private and Protected Methods "

		/// <summary>
		/// The form is reused, so the backups are taken each time the dialog opens.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e)
		{
			// Hiding takes no snapshot, so the values from the last show stay in place.
			if (Visible)
			{
				//backup everything in case "abort" is clicked...
				_BackupFloodBeforeStart = Properties.Settings.Default.Recalibration0PointCalibFloodBeforeStart;
				_BackupFloodingDuration = Properties.Settings.Default.Recalibration0PointCalibFloodingDuration;
				_BackupFloodingPercentOfFullScale = Properties.Settings.Default.Recalibration0PointCalibFloodingPercentOfFullScale;
				_BackupFloodingWaitAfterValveClose = Properties.Settings.Default.Recalibration0PointCalibFloodingWaitAfterValveClose;
			}
			base.OnVisibleChanged(e);
		}

		/// <summary>
		/// Closing the dialog other than with Start (title-bar close included) undoes the edits as
		/// Abort does.
		/// </summary>
		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only Start sets OK, and the Abort button's result is Abort, so clicking Abort
			// restores here a second time with the same values.
			if (DialogResult != DialogResult.OK)
			{
				_BtnAbort_Click(this, e);
			}
			base.OnFormClosing(e);
		}

		#region " Event Handler "

		/// <summary>
		/// Start's DialogResult closes the dialog, and the bound values simply stay.
		/// </summary>
		private void _BtnOK_Click(object sender, System.EventArgs e)
		{
			//not needed
		}

		/// <summary>
		/// Writes back all four values captured when the dialog opened, undoing edits the bindings have
		/// already applied.
		/// </summary>
		private void _BtnAbort_Click(object sender, System.EventArgs e)
		{
			//restore settings		
			Properties.Settings.Default.Recalibration0PointCalibFloodBeforeStart = _BackupFloodBeforeStart;
			Properties.Settings.Default.Recalibration0PointCalibFloodingDuration = _BackupFloodingDuration;
			Properties.Settings.Default.Recalibration0PointCalibFloodingPercentOfFullScale = _BackupFloodingPercentOfFullScale;
			Properties.Settings.Default.Recalibration0PointCalibFloodingWaitAfterValveClose = _BackupFloodingWaitAfterValveClose;
		}

		private void _CbxFloodBeforeStart_CheckedChanged(object sender, System.EventArgs e)
		{
			// The wait-time box stays enabled either way.
			_NumUpDownFloodingDuration.Enabled = _CbxFloodBeforeStart.Checked;
			_NumUpDownPercentOfFuleScale.Enabled = _CbxFloodBeforeStart.Checked;
		}

		#endregion

		
		#endregion


		#region " Generated Stuff "
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// OnPropertyChanged bindings push each spin into the settings immediately. Wait time runs
		/// from 2000 to 60000 ms in steps of 1000, duration from 0 to 60000, and percent keeps the
		/// default range of 0 to 100.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this._BtnAbort = new System.Windows.Forms.Button();
			this._BtnOK = new System.Windows.Forms.Button();
			this._NumUpDownWaitTime = new System.Windows.Forms.NumericUpDown();
			this._CbxFloodBeforeStart = new System.Windows.Forms.CheckBox();
			this._NumUpDownPercentOfFuleScale = new System.Windows.Forms.NumericUpDown();
			this._NumUpDownFloodingDuration = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownWaitTime)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownPercentOfFuleScale)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownFloodingDuration)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 37);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(127, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Duration of flooding [ms]: ";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(12, 63);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(209, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Used flow for flooding [% of FullScaleFlow]:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(12, 116);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(220, 32);
			this.label3.TabIndex = 5;
			this.label3.Text = "Waits for this time for a stable measurement after the valve has been closed [ms]" +
	":";
			// 
			// _BtnAbort
			// 
			this._BtnAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
			this._BtnAbort.Location = new System.Drawing.Point(223, 163);
			this._BtnAbort.Name = "_BtnAbort";
			this._BtnAbort.Size = new System.Drawing.Size(94, 23);
			this._BtnAbort.TabIndex = 5;
			this._BtnAbort.Text = "Abort";
			this._BtnAbort.UseVisualStyleBackColor = true;
			this._BtnAbort.Click += new System.EventHandler(this._BtnAbort_Click);
			// 
			// _BtnOK
			// 
			this._BtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._BtnOK.Location = new System.Drawing.Point(123, 163);
			this._BtnOK.Name = "_BtnOK";
			this._BtnOK.Size = new System.Drawing.Size(94, 23);
			this._BtnOK.TabIndex = 4;
			this._BtnOK.Text = "Start";
			this._BtnOK.UseVisualStyleBackColor = true;
			this._BtnOK.Click += new System.EventHandler(this._BtnOK_Click);
			// 
			// _NumUpDownWaitTime
			// 
			this._NumUpDownWaitTime.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SFC5xxx_GuiComponents.Properties.Settings.Default, "Recalibration0PointCalibFloodingWaitAfterValveClose", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._NumUpDownWaitTime.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._NumUpDownWaitTime.Location = new System.Drawing.Point(238, 120);
			this._NumUpDownWaitTime.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
			this._NumUpDownWaitTime.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
			this._NumUpDownWaitTime.Name = "_NumUpDownWaitTime";
			this._NumUpDownWaitTime.Size = new System.Drawing.Size(79, 20);
			this._NumUpDownWaitTime.TabIndex = 3;
			this._NumUpDownWaitTime.Value = global::SFC5xxx_GuiComponents.Properties.Settings.Default.Recalibration0PointCalibFloodingWaitAfterValveClose;
			// 
			// _CbxFloodBeforeStart
			// 
			this._CbxFloodBeforeStart.AutoSize = true;
			this._CbxFloodBeforeStart.Checked = global::SFC5xxx_GuiComponents.Properties.Settings.Default.Recalibration0PointCalibFloodBeforeStart;
			this._CbxFloodBeforeStart.CheckState = System.Windows.Forms.CheckState.Checked;
			this._CbxFloodBeforeStart.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::SFC5xxx_GuiComponents.Properties.Settings.Default, "Recalibration0PointCalibFloodBeforeStart", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._CbxFloodBeforeStart.Location = new System.Drawing.Point(12, 12);
			this._CbxFloodBeforeStart.Name = "_CbxFloodBeforeStart";
			this._CbxFloodBeforeStart.Size = new System.Drawing.Size(302, 17);
			this._CbxFloodBeforeStart.TabIndex = 0;
			this._CbxFloodBeforeStart.Text = "Flood MFC with process gas before start 0-Point calibration";
			this._CbxFloodBeforeStart.UseVisualStyleBackColor = true;
			this._CbxFloodBeforeStart.CheckedChanged += new System.EventHandler(this._CbxFloodBeforeStart_CheckedChanged);
			// 
			// _NumUpDownPercentOfFuleScale
			// 
			this._NumUpDownPercentOfFuleScale.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SFC5xxx_GuiComponents.Properties.Settings.Default, "Recalibration0PointCalibFloodingPercentOfFullScale", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._NumUpDownPercentOfFuleScale.Location = new System.Drawing.Point(238, 61);
			this._NumUpDownPercentOfFuleScale.Name = "_NumUpDownPercentOfFuleScale";
			this._NumUpDownPercentOfFuleScale.Size = new System.Drawing.Size(79, 20);
			this._NumUpDownPercentOfFuleScale.TabIndex = 2;
			this._NumUpDownPercentOfFuleScale.Value = global::SFC5xxx_GuiComponents.Properties.Settings.Default.Recalibration0PointCalibFloodingPercentOfFullScale;
			// 
			// _NumUpDownFloodingDuration
			// 
			this._NumUpDownFloodingDuration.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::SFC5xxx_GuiComponents.Properties.Settings.Default, "Recalibration0PointCalibFloodingDuration", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			this._NumUpDownFloodingDuration.Increment = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._NumUpDownFloodingDuration.Location = new System.Drawing.Point(238, 35);
			this._NumUpDownFloodingDuration.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
			this._NumUpDownFloodingDuration.Name = "_NumUpDownFloodingDuration";
			this._NumUpDownFloodingDuration.Size = new System.Drawing.Size(79, 20);
			this._NumUpDownFloodingDuration.TabIndex = 1;
			this._NumUpDownFloodingDuration.Value = global::SFC5xxx_GuiComponents.Properties.Settings.Default.Recalibration0PointCalibFloodingDuration;
			// 
			// FlowRecalibrationAuto0PointSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(327, 198);
			this.Controls.Add(this._BtnOK);
			this.Controls.Add(this._BtnAbort);
			this.Controls.Add(this._NumUpDownWaitTime);
			this.Controls.Add(this.label3);
			this.Controls.Add(this._CbxFloodBeforeStart);
			this.Controls.Add(this._NumUpDownPercentOfFuleScale);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._NumUpDownFloodingDuration);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FlowRecalibrationAuto0PointSettingsForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Auto 0-Point Calibration Settings";
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownWaitTime)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownPercentOfFuleScale)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._NumUpDownFloodingDuration)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

	}

}
