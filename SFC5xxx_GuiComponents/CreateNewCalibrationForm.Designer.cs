namespace SFC5xxx_GuiComponents
{
    partial class CreateNewCalibrationForm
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
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox _GbxSourceCalibration;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.GroupBox _GbxGasAndRange;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label15;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label17;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label20;
            this._CbxSourceCalibration = new System.Windows.Forms.ComboBox();
            this._LblUnitString = new System.Windows.Forms.Label();
            this._LblFlashLocation = new System.Windows.Forms.Label();
            this._CbxUnitTimebase = new System.Windows.Forms.ComboBox();
            this._CbxUnit = new System.Windows.Forms.ComboBox();
            this._CbxUnitPrefix = new System.Windows.Forms.ComboBox();
            this._TbxFullscaleFlow = new System.Windows.Forms.TextBox();
            this._TbxGasName = new System.Windows.Forms.TextBox();
            this._TbxGasId = new System.Windows.Forms.TextBox();
            this._BtnCancel = new System.Windows.Forms.Button();
            this._BtnOk = new System.Windows.Forms.Button();
            this._GbxInitialCalibrationCondition = new System.Windows.Forms.GroupBox();
            this._LnkInitCalSetNever = new System.Windows.Forms.LinkLabel();
            this._TbxInitCalAccuracyFullscale = new System.Windows.Forms.TextBox();
            this._TbxInitCalAccuracySetpoint = new System.Windows.Forms.TextBox();
            this._CbxInitCalRealGas = new System.Windows.Forms.CheckBox();
            this._TbxInitCalDiffPressure = new System.Windows.Forms.TextBox();
            this._TbxInitCalInletPressure = new System.Windows.Forms.TextBox();
            this._TbxInitCalTemp = new System.Windows.Forms.TextBox();
            this._LnkInitCalSetNow = new System.Windows.Forms.LinkLabel();
            this._TbxInitCalMinute = new System.Windows.Forms.TextBox();
            this._TbxInitCalHour = new System.Windows.Forms.TextBox();
            this._TbxInitCalDay = new System.Windows.Forms.TextBox();
            this._TbxInitCalMonth = new System.Windows.Forms.TextBox();
            this._TbxInitCalYear = new System.Windows.Forms.TextBox();
            this._TbxInitCalOperator = new System.Windows.Forms.TextBox();
            this._TbxInitCalCompany = new System.Windows.Forms.TextBox();
            _GbxSourceCalibration = new System.Windows.Forms.GroupBox();
            label1 = new System.Windows.Forms.Label();
            _GbxGasAndRange = new System.Windows.Forms.GroupBox();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            _GbxSourceCalibration.SuspendLayout();
            _GbxGasAndRange.SuspendLayout();
            this._GbxInitialCalibrationCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // _GbxSourceCalibration
            // 
            _GbxSourceCalibration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            _GbxSourceCalibration.Controls.Add(this._CbxSourceCalibration);
            _GbxSourceCalibration.Controls.Add(label1);
            _GbxSourceCalibration.Location = new System.Drawing.Point(8, 8);
            _GbxSourceCalibration.Name = "_GbxSourceCalibration";
            _GbxSourceCalibration.Size = new System.Drawing.Size(505, 52);
            _GbxSourceCalibration.TabIndex = 0;
            _GbxSourceCalibration.TabStop = false;
            _GbxSourceCalibration.Text = "Source Calibration";
            // 
            // _CbxSourceCalibration
            // 
            this._CbxSourceCalibration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxSourceCalibration.FormattingEnabled = true;
            this._CbxSourceCalibration.Location = new System.Drawing.Point(143, 19);
            this._CbxSourceCalibration.Name = "_CbxSourceCalibration";
            this._CbxSourceCalibration.Size = new System.Drawing.Size(351, 21);
            this._CbxSourceCalibration.TabIndex = 1;
            this._CbxSourceCalibration.Format += new System.Windows.Forms.ListControlConvertEventHandler(this._CbxSourceCalibration_Format);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(6, 22);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(131, 13);
            label1.TabIndex = 100;
            label1.Text = "New Calibration based on:";
            // 
            // _GbxGasAndRange
            // 
            _GbxGasAndRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            _GbxGasAndRange.Controls.Add(this._LblUnitString);
            _GbxGasAndRange.Controls.Add(this._LblFlashLocation);
            _GbxGasAndRange.Controls.Add(this._CbxUnitTimebase);
            _GbxGasAndRange.Controls.Add(this._CbxUnit);
            _GbxGasAndRange.Controls.Add(this._CbxUnitPrefix);
            _GbxGasAndRange.Controls.Add(label6);
            _GbxGasAndRange.Controls.Add(label5);
            _GbxGasAndRange.Controls.Add(label4);
            _GbxGasAndRange.Controls.Add(this._TbxFullscaleFlow);
            _GbxGasAndRange.Controls.Add(this._TbxGasName);
            _GbxGasAndRange.Controls.Add(this._TbxGasId);
            _GbxGasAndRange.Controls.Add(label3);
            _GbxGasAndRange.Controls.Add(label2);
            _GbxGasAndRange.Location = new System.Drawing.Point(8, 66);
            _GbxGasAndRange.Name = "_GbxGasAndRange";
            _GbxGasAndRange.Size = new System.Drawing.Size(505, 154);
            _GbxGasAndRange.TabIndex = 1;
            _GbxGasAndRange.TabStop = false;
            _GbxGasAndRange.Text = "Gas and Range";
            // 
            // _LblUnitString
            // 
            this._LblUnitString.AutoSize = true;
            this._LblUnitString.Location = new System.Drawing.Point(228, 100);
            this._LblUnitString.Name = "_LblUnitString";
            this._LblUnitString.Size = new System.Drawing.Size(10, 13);
            this._LblUnitString.TabIndex = 19;
            this._LblUnitString.Text = "-";
            // 
            // _LblFlashLocation
            // 
            this._LblFlashLocation.AutoSize = true;
            this._LblFlashLocation.Location = new System.Drawing.Point(106, 22);
            this._LblFlashLocation.Name = "_LblFlashLocation";
            this._LblFlashLocation.Size = new System.Drawing.Size(10, 13);
            this._LblFlashLocation.TabIndex = 18;
            this._LblFlashLocation.Text = "-";
            // 
            // _CbxUnitTimebase
            // 
            this._CbxUnitTimebase.DropDownHeight = 300;
            this._CbxUnitTimebase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxUnitTimebase.FormattingEnabled = true;
            this._CbxUnitTimebase.IntegralHeight = false;
            this._CbxUnitTimebase.Location = new System.Drawing.Point(394, 123);
            this._CbxUnitTimebase.Name = "_CbxUnitTimebase";
            this._CbxUnitTimebase.Size = new System.Drawing.Size(100, 21);
            this._CbxUnitTimebase.TabIndex = 7;
            this._CbxUnitTimebase.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUnitEncoding_SelectedIndexChanged);
            this._CbxUnitTimebase.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboboxUnitEncoding_Format);
            // 
            // _CbxUnit
            // 
            this._CbxUnit.DropDownHeight = 300;
            this._CbxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxUnit.FormattingEnabled = true;
            this._CbxUnit.IntegralHeight = false;
            this._CbxUnit.Location = new System.Drawing.Point(233, 123);
            this._CbxUnit.Name = "_CbxUnit";
            this._CbxUnit.Size = new System.Drawing.Size(155, 21);
            this._CbxUnit.TabIndex = 6;
            this._CbxUnit.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUnitEncoding_SelectedIndexChanged);
            this._CbxUnit.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboboxUnitEncoding_Format);
            // 
            // _CbxUnitPrefix
            // 
            this._CbxUnitPrefix.DropDownHeight = 300;
            this._CbxUnitPrefix.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxUnitPrefix.FormattingEnabled = true;
            this._CbxUnitPrefix.IntegralHeight = false;
            this._CbxUnitPrefix.Location = new System.Drawing.Point(109, 123);
            this._CbxUnitPrefix.Name = "_CbxUnitPrefix";
            this._CbxUnitPrefix.Size = new System.Drawing.Size(116, 21);
            this._CbxUnitPrefix.TabIndex = 5;
            this._CbxUnitPrefix.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUnitEncoding_SelectedIndexChanged);
            this._CbxUnitPrefix.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.ComboboxUnitEncoding_Format);
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(4, 126);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(77, 13);
            label6.TabIndex = 4;
            label6.Text = "Unit Encoding:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(6, 100);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(76, 13);
            label5.TabIndex = 3;
            label5.Text = "Fullscale Flow:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(6, 74);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(60, 13);
            label4.TabIndex = 2;
            label4.Text = "Gas Name:";
            // 
            // _TbxFullscaleFlow
            // 
            this._TbxFullscaleFlow.Location = new System.Drawing.Point(109, 97);
            this._TbxFullscaleFlow.Name = "_TbxFullscaleFlow";
            this._TbxFullscaleFlow.Size = new System.Drawing.Size(116, 20);
            this._TbxFullscaleFlow.TabIndex = 4;
            // 
            // _TbxGasName
            // 
            this._TbxGasName.Location = new System.Drawing.Point(109, 71);
            this._TbxGasName.Name = "_TbxGasName";
            this._TbxGasName.Size = new System.Drawing.Size(116, 20);
            this._TbxGasName.TabIndex = 3;
            // 
            // _TbxGasId
            // 
            this._TbxGasId.Location = new System.Drawing.Point(109, 45);
            this._TbxGasId.Name = "_TbxGasId";
            this._TbxGasId.Size = new System.Drawing.Size(116, 20);
            this._TbxGasId.TabIndex = 2;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(6, 48);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(43, 13);
            label3.TabIndex = 1;
            label3.Text = "Gas ID:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(6, 22);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(90, 13);
            label2.TabIndex = 0;
            label2.Text = "Location in Flash:";
            // 
            // _BtnCancel
            // 
            _BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            _BtnCancel.Location = new System.Drawing.Point(351, 415);
            _BtnCancel.Name = "_BtnCancel";
            _BtnCancel.Size = new System.Drawing.Size(75, 23);
            _BtnCancel.TabIndex = 23;
            _BtnCancel.Text = "Cancel";
            _BtnCancel.UseVisualStyleBackColor = true;
            _BtnCancel.Click += new System.EventHandler(this._BtnCancel_Click);
            // 
            // _BtnOk
            // 
            this._BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnOk.Location = new System.Drawing.Point(438, 415);
            this._BtnOk.Name = "_BtnOk";
            this._BtnOk.Size = new System.Drawing.Size(75, 23);
            this._BtnOk.TabIndex = 24;
            this._BtnOk.Text = "OK";
            this._BtnOk.UseVisualStyleBackColor = true;
            this._BtnOk.Click += new System.EventHandler(this._BtnOk_Click);
            // 
            // _GbxInitialCalibrationCondition
            // 
            this._GbxInitialCalibrationCondition.Controls.Add(label20);
            this._GbxInitialCalibrationCondition.Controls.Add(label19);
            this._GbxInitialCalibrationCondition.Controls.Add(this._LnkInitCalSetNever);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalAccuracyFullscale);
            this._GbxInitialCalibrationCondition.Controls.Add(label17);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalAccuracySetpoint);
            this._GbxInitialCalibrationCondition.Controls.Add(label16);
            this._GbxInitialCalibrationCondition.Controls.Add(this._CbxInitCalRealGas);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalDiffPressure);
            this._GbxInitialCalibrationCondition.Controls.Add(label15);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalInletPressure);
            this._GbxInitialCalibrationCondition.Controls.Add(label14);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalTemp);
            this._GbxInitialCalibrationCondition.Controls.Add(label13);
            this._GbxInitialCalibrationCondition.Controls.Add(this._LnkInitCalSetNow);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalMinute);
            this._GbxInitialCalibrationCondition.Controls.Add(label12);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalHour);
            this._GbxInitialCalibrationCondition.Controls.Add(label11);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalDay);
            this._GbxInitialCalibrationCondition.Controls.Add(label10);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalMonth);
            this._GbxInitialCalibrationCondition.Controls.Add(label9);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalYear);
            this._GbxInitialCalibrationCondition.Controls.Add(label8);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalOperator);
            this._GbxInitialCalibrationCondition.Controls.Add(label7);
            this._GbxInitialCalibrationCondition.Controls.Add(this._TbxInitCalCompany);
            this._GbxInitialCalibrationCondition.Controls.Add(label18);
            this._GbxInitialCalibrationCondition.Location = new System.Drawing.Point(8, 226);
            this._GbxInitialCalibrationCondition.Name = "_GbxInitialCalibrationCondition";
            this._GbxInitialCalibrationCondition.Size = new System.Drawing.Size(505, 169);
            this._GbxInitialCalibrationCondition.TabIndex = 11;
            this._GbxInitialCalibrationCondition.TabStop = false;
            this._GbxInitialCalibrationCondition.Text = "Initial Calibration";
            // 
            // _LnkInitCalSetNever
            // 
            this._LnkInitCalSetNever.AutoSize = true;
            this._LnkInitCalSetNever.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LnkInitCalSetNever.Location = new System.Drawing.Point(371, 143);
            this._LnkInitCalSetNever.Name = "_LnkInitCalSetNever";
            this._LnkInitCalSetNever.Size = new System.Drawing.Size(53, 13);
            this._LnkInitCalSetNever.TabIndex = 22;
            this._LnkInitCalSetNever.TabStop = true;
            this._LnkInitCalSetNever.Text = "Invalidate";
            this._LnkInitCalSetNever.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkInvalidate_LinkClicked);
            // 
            // _TbxInitCalAccuracyFullscale
            // 
            this._TbxInitCalAccuracyFullscale.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalAccuracyFullscale.Location = new System.Drawing.Point(378, 97);
            this._TbxInitCalAccuracyFullscale.Name = "_TbxInitCalAccuracyFullscale";
            this._TbxInitCalAccuracyFullscale.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalAccuracyFullscale.TabIndex = 15;
            this._TbxInitCalAccuracyFullscale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalAccuracySetpoint
            // 
            this._TbxInitCalAccuracySetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalAccuracySetpoint.Location = new System.Drawing.Point(110, 97);
            this._TbxInitCalAccuracySetpoint.Name = "_TbxInitCalAccuracySetpoint";
            this._TbxInitCalAccuracySetpoint.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalAccuracySetpoint.TabIndex = 14;
            this._TbxInitCalAccuracySetpoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _CbxInitCalRealGas
            // 
            this._CbxInitCalRealGas.AutoSize = true;
            this._CbxInitCalRealGas.Checked = true;
            this._CbxInitCalRealGas.CheckState = System.Windows.Forms.CheckState.Checked;
            this._CbxInitCalRealGas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CbxInitCalRealGas.Location = new System.Drawing.Point(479, 48);
            this._CbxInitCalRealGas.Name = "_CbxInitCalRealGas";
            this._CbxInitCalRealGas.Size = new System.Drawing.Size(15, 14);
            this._CbxInitCalRealGas.TabIndex = 11;
            this._CbxInitCalRealGas.TabStop = false;
            this._CbxInitCalRealGas.UseVisualStyleBackColor = true;
            // 
            // _TbxInitCalDiffPressure
            // 
            this._TbxInitCalDiffPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalDiffPressure.Location = new System.Drawing.Point(378, 71);
            this._TbxInitCalDiffPressure.Name = "_TbxInitCalDiffPressure";
            this._TbxInitCalDiffPressure.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalDiffPressure.TabIndex = 13;
            this._TbxInitCalDiffPressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalInletPressure
            // 
            this._TbxInitCalInletPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalInletPressure.Location = new System.Drawing.Point(109, 71);
            this._TbxInitCalInletPressure.Name = "_TbxInitCalInletPressure";
            this._TbxInitCalInletPressure.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalInletPressure.TabIndex = 12;
            this._TbxInitCalInletPressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalTemp
            // 
            this._TbxInitCalTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalTemp.Location = new System.Drawing.Point(109, 45);
            this._TbxInitCalTemp.Name = "_TbxInitCalTemp";
            this._TbxInitCalTemp.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalTemp.TabIndex = 10;
            this._TbxInitCalTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _LnkInitCalSetNow
            // 
            this._LnkInitCalSetNow.AutoSize = true;
            this._LnkInitCalSetNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LnkInitCalSetNow.Location = new System.Drawing.Point(340, 143);
            this._LnkInitCalSetNow.Name = "_LnkInitCalSetNow";
            this._LnkInitCalSetNow.Size = new System.Drawing.Size(29, 13);
            this._LnkInitCalSetNow.TabIndex = 21;
            this._LnkInitCalSetNow.TabStop = true;
            this._LnkInitCalSetNow.Text = "Now";
            this._LnkInitCalSetNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LinkNow_LinkClicked);
            // 
            // _TbxInitCalMinute
            // 
            this._TbxInitCalMinute.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalMinute.Location = new System.Drawing.Point(296, 140);
            this._TbxInitCalMinute.Name = "_TbxInitCalMinute";
            this._TbxInitCalMinute.Size = new System.Drawing.Size(34, 20);
            this._TbxInitCalMinute.TabIndex = 20;
            this._TbxInitCalMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalHour
            // 
            this._TbxInitCalHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalHour.Location = new System.Drawing.Point(256, 140);
            this._TbxInitCalHour.Name = "_TbxInitCalHour";
            this._TbxInitCalHour.Size = new System.Drawing.Size(34, 20);
            this._TbxInitCalHour.TabIndex = 19;
            this._TbxInitCalHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalDay
            // 
            this._TbxInitCalDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalDay.Location = new System.Drawing.Point(216, 140);
            this._TbxInitCalDay.Name = "_TbxInitCalDay";
            this._TbxInitCalDay.Size = new System.Drawing.Size(34, 20);
            this._TbxInitCalDay.TabIndex = 18;
            this._TbxInitCalDay.Tag = "";
            this._TbxInitCalDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalMonth
            // 
            this._TbxInitCalMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalMonth.Location = new System.Drawing.Point(150, 140);
            this._TbxInitCalMonth.Name = "_TbxInitCalMonth";
            this._TbxInitCalMonth.Size = new System.Drawing.Size(34, 20);
            this._TbxInitCalMonth.TabIndex = 17;
            this._TbxInitCalMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalYear
            // 
            this._TbxInitCalYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalYear.Location = new System.Drawing.Point(110, 140);
            this._TbxInitCalYear.Name = "_TbxInitCalYear";
            this._TbxInitCalYear.Size = new System.Drawing.Size(34, 20);
            this._TbxInitCalYear.TabIndex = 16;
            this._TbxInitCalYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // _TbxInitCalOperator
            // 
            this._TbxInitCalOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalOperator.Location = new System.Drawing.Point(378, 19);
            this._TbxInitCalOperator.Name = "_TbxInitCalOperator";
            this._TbxInitCalOperator.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalOperator.TabIndex = 9;
            // 
            // _TbxInitCalCompany
            // 
            this._TbxInitCalCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxInitCalCompany.Location = new System.Drawing.Point(109, 19);
            this._TbxInitCalCompany.Name = "_TbxInitCalCompany";
            this._TbxInitCalCompany.Size = new System.Drawing.Size(116, 20);
            this._TbxInitCalCompany.TabIndex = 8;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label13.Location = new System.Drawing.Point(6, 48);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(90, 13);
            label13.TabIndex = 69;
            label13.Text = "Temperature [°C]:";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label14.Location = new System.Drawing.Point(6, 74);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(98, 13);
            label14.TabIndex = 70;
            label14.Text = "Inlet Pressure [bar]:";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label15.Location = new System.Drawing.Point(250, 74);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(128, 13);
            label15.TabIndex = 71;
            label15.Text = "Differential Pressure [bar]:";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new System.Drawing.Point(6, 100);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(101, 13);
            label16.TabIndex = 72;
            label16.Text = "Accuracy (% of SP):";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label17.Location = new System.Drawing.Point(250, 100);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(100, 13);
            label17.TabIndex = 73;
            label17.Text = "Accuracy (% of FS):";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(107, 127);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(29, 13);
            label8.TabIndex = 63;
            label8.Text = "Year";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.Location = new System.Drawing.Point(150, 127);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(37, 13);
            label9.TabIndex = 64;
            label9.Text = "Month";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label10.Location = new System.Drawing.Point(213, 127);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(26, 13);
            label10.TabIndex = 65;
            label10.Text = "Day";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label11.Location = new System.Drawing.Point(254, 127);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(30, 13);
            label11.TabIndex = 66;
            label11.Text = "Hour";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label12.Location = new System.Drawing.Point(294, 127);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(39, 13);
            label12.TabIndex = 67;
            label12.Text = "Minute";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new System.Drawing.Point(250, 22);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(51, 13);
            label7.TabIndex = 62;
            label7.Text = "Operator:";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label18.Location = new System.Drawing.Point(6, 22);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(54, 13);
            label18.TabIndex = 61;
            label18.Text = "Company:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label19.Location = new System.Drawing.Point(250, 48);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(205, 13);
            label19.TabIndex = 75;
            label19.Text = "Calibrated with process Gas (check = yes)";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label20.Location = new System.Drawing.Point(6, 143);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(77, 13);
            label20.TabIndex = 76;
            label20.Text = "Date and Time";
            // 
            // CreateNewCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(521, 455);
            this.ControlBox = false;
            this.Controls.Add(this._GbxInitialCalibrationCondition);
            this.Controls.Add(this._BtnOk);
            this.Controls.Add(_BtnCancel);
            this.Controls.Add(_GbxGasAndRange);
            this.Controls.Add(_GbxSourceCalibration);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "CreateNewCalibrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create new Calibration";
            this.TopMost = true;
            _GbxSourceCalibration.ResumeLayout(false);
            _GbxSourceCalibration.PerformLayout();
            _GbxGasAndRange.ResumeLayout(false);
            _GbxGasAndRange.PerformLayout();
            this._GbxInitialCalibrationCondition.ResumeLayout(false);
            this._GbxInitialCalibrationCondition.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.ComboBox _CbxSourceCalibration;
        protected System.Windows.Forms.TextBox _TbxFullscaleFlow;
        protected System.Windows.Forms.TextBox _TbxGasName;
        protected System.Windows.Forms.TextBox _TbxGasId;
        protected System.Windows.Forms.ComboBox _CbxUnitTimebase;
        protected System.Windows.Forms.ComboBox _CbxUnit;
        protected System.Windows.Forms.ComboBox _CbxUnitPrefix;
        private System.Windows.Forms.Button _BtnCancel;
        private System.Windows.Forms.Button _BtnOk;
        protected System.Windows.Forms.Label _LblFlashLocation;
        private System.Windows.Forms.Label _LblUnitString;
        private System.Windows.Forms.GroupBox _GbxInitialCalibrationCondition;
        private System.Windows.Forms.LinkLabel _LnkInitCalSetNever;
        protected System.Windows.Forms.TextBox _TbxInitCalAccuracyFullscale;
        protected System.Windows.Forms.TextBox _TbxInitCalAccuracySetpoint;
        protected System.Windows.Forms.CheckBox _CbxInitCalRealGas;
        protected System.Windows.Forms.TextBox _TbxInitCalDiffPressure;
        protected System.Windows.Forms.TextBox _TbxInitCalInletPressure;
        protected System.Windows.Forms.TextBox _TbxInitCalTemp;
        private System.Windows.Forms.LinkLabel _LnkInitCalSetNow;
        protected System.Windows.Forms.TextBox _TbxInitCalMinute;
        protected System.Windows.Forms.TextBox _TbxInitCalHour;
        protected System.Windows.Forms.TextBox _TbxInitCalDay;
        protected System.Windows.Forms.TextBox _TbxInitCalMonth;
        protected System.Windows.Forms.TextBox _TbxInitCalYear;
        protected System.Windows.Forms.TextBox _TbxInitCalOperator;
        protected System.Windows.Forms.TextBox _TbxInitCalCompany;
    }
}
