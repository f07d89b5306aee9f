using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace SFC5xxx_GuiComponents
{
    partial class FlashLocationControlSimple : System.Windows.Forms.UserControl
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
            this.components = new System.ComponentModel.Container();
            this._LblFlashLocation = new System.Windows.Forms.Label();
            this._LblMediumDescription = new System.Windows.Forms.Label();
            this._LblMediumRange = new System.Windows.Forms.Label();
            this._ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this._LblMediumID = new System.Windows.Forms.Label();
            this._LblActive = new System.Windows.Forms.Label();
            this._LblInitialCalibration = new System.Windows.Forms.Label();
            this._LblLastRecalibration = new System.Windows.Forms.Label();
            Label label1 = new System.Windows.Forms.Label();
            Label label4 = new System.Windows.Forms.Label();
            Label label3 = new System.Windows.Forms.Label();
            Label label2 = new System.Windows.Forms.Label();
            Label label5 = new System.Windows.Forms.Label();
            Label label8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.BackColor = System.Drawing.Color.Transparent;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(337, 7);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(154, 13);
            label1.TabIndex = 1;
            label1.Text = "Location in Calibration Memory:";
            label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(3, 3);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(44, 18);
            label4.TabIndex = 9;
            label4.Text = "Gas:";
            label4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(4, 24);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(42, 13);
            label3.TabIndex = 10;
            label3.Text = "Range:";
            label3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(4, 39);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(43, 13);
            label2.TabIndex = 13;
            label2.Text = "Gas ID:";
            label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(4, 54);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(86, 13);
            label5.TabIndex = 16;
            label5.Text = "Initial Calibration:";
            label5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(4, 69);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(95, 13);
            label8.TabIndex = 20;
            label8.Text = "Last Recalibration:";
            label8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblFlashLocation
            // 
            this._LblFlashLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._LblFlashLocation.Location = new System.Drawing.Point(497, 7);
            this._LblFlashLocation.Name = "_LblFlashLocation";
            this._LblFlashLocation.Size = new System.Drawing.Size(24, 13);
            this._LblFlashLocation.TabIndex = 2;
            this._LblFlashLocation.Text = "-";
            this._LblFlashLocation.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._LblFlashLocation.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblMediumDescription
            // 
            this._LblMediumDescription.AutoSize = true;
            this._LblMediumDescription.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Bold);
            this._LblMediumDescription.Location = new System.Drawing.Point(99, 3);
            this._LblMediumDescription.Name = "_LblMediumDescription";
            this._LblMediumDescription.Size = new System.Drawing.Size(14, 18);
            this._LblMediumDescription.TabIndex = 11;
            this._LblMediumDescription.Text = "-";
            this._LblMediumDescription.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblMediumRange
            // 
            this._LblMediumRange.AutoSize = true;
            this._LblMediumRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblMediumRange.Location = new System.Drawing.Point(99, 24);
            this._LblMediumRange.Name = "_LblMediumRange";
            this._LblMediumRange.Size = new System.Drawing.Size(10, 13);
            this._LblMediumRange.TabIndex = 12;
            this._LblMediumRange.Text = "-";
            this._LblMediumRange.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _ContextMenu
            // 
            this._ContextMenu.Name = "_ContextMenu";
            this._ContextMenu.ShowImageMargin = false;
            this._ContextMenu.Size = new System.Drawing.Size(36, 4);
            // 
            // _LblMediumID
            // 
            this._LblMediumID.AutoSize = true;
            this._LblMediumID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblMediumID.Location = new System.Drawing.Point(99, 39);
            this._LblMediumID.Name = "_LblMediumID";
            this._LblMediumID.Size = new System.Drawing.Size(10, 13);
            this._LblMediumID.TabIndex = 14;
            this._LblMediumID.Text = "-";
            this._LblMediumID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblActive
            // 
            this._LblActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this._LblActive.Location = new System.Drawing.Point(456, 24);
            this._LblActive.Name = "_LblActive";
            this._LblActive.Size = new System.Drawing.Size(68, 13);
            this._LblActive.TabIndex = 15;
            this._LblActive.Text = "active";
            this._LblActive.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this._LblActive.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblInitialCalibration
            // 
            this._LblInitialCalibration.AutoSize = true;
            this._LblInitialCalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblInitialCalibration.Location = new System.Drawing.Point(99, 54);
            this._LblInitialCalibration.Name = "_LblInitialCalibration";
            this._LblInitialCalibration.Size = new System.Drawing.Size(10, 13);
            this._LblInitialCalibration.TabIndex = 17;
            this._LblInitialCalibration.Text = "-";
            this._LblInitialCalibration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // _LblLastRecalibration
            // 
            this._LblLastRecalibration.AutoSize = true;
            this._LblLastRecalibration.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblLastRecalibration.Location = new System.Drawing.Point(99, 69);
            this._LblLastRecalibration.Name = "_LblLastRecalibration";
            this._LblLastRecalibration.Size = new System.Drawing.Size(10, 13);
            this._LblLastRecalibration.TabIndex = 21;
            this._LblLastRecalibration.Text = "-";
            this._LblLastRecalibration.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            // 
            // FlashLocationControlSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(label1);
            this.Controls.Add(this._LblLastRecalibration);
            this.Controls.Add(label8);
            this.Controls.Add(this._LblInitialCalibration);
            this.Controls.Add(label5);
            this.Controls.Add(this._LblMediumID);
            this.Controls.Add(label2);
            this.Controls.Add(this._LblMediumRange);
            this.Controls.Add(this._LblActive);
            this.Controls.Add(label4);
            this.Controls.Add(label3);
            this.Controls.Add(this._LblFlashLocation);
            this.Controls.Add(this._LblMediumDescription);
            this.DoubleBuffered = true;
            this.Name = "FlashLocationControlSimple";
            this.Size = new System.Drawing.Size(524, 87);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FlashLocationControl_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Label _LblMediumDescription;
        private Label _LblMediumRange;
        private Label _LblFlashLocation;

        private ContextMenuStrip _ContextMenu;
        private Label _LblMediumID;
        private Label _LblActive;
        private Label _LblInitialCalibration;
        private Label _LblLastRecalibration;
    }
}
