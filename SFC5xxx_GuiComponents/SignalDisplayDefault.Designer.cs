namespace SFC5xxx_GuiComponents
{
    partial class SignalDisplayDefault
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
            this._Graph = new ZedGraph.ZedGraphControl();
            this._DataDisplayTable = new System.Windows.Forms.TableLayoutPanel();
            this._LblBufferOverflow = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _Graph
            // 
            this._Graph.Dock = System.Windows.Forms.DockStyle.Fill;
            this._Graph.Location = new System.Drawing.Point(0, 0);
            this._Graph.Name = "_Graph";
            this._Graph.ScrollGrace = 0D;
            this._Graph.ScrollMaxX = 0D;
            this._Graph.ScrollMaxY = 0D;
            this._Graph.ScrollMaxY2 = 0D;
            this._Graph.ScrollMinX = 0D;
            this._Graph.ScrollMinY = 0D;
            this._Graph.ScrollMinY2 = 0D;
            this._Graph.Size = new System.Drawing.Size(763, 403);
            this._Graph.TabIndex = 0;
            // 
            // _DataDisplayTable
            // 
            this._DataDisplayTable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._DataDisplayTable.ColumnCount = 1;
            this._DataDisplayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this._DataDisplayTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._DataDisplayTable.Location = new System.Drawing.Point(0, 409);
            this._DataDisplayTable.Name = "_DataDisplayTable";
            this._DataDisplayTable.RowCount = 1;
            this._DataDisplayTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._DataDisplayTable.Size = new System.Drawing.Size(763, 74);
            this._DataDisplayTable.TabIndex = 1;
            // 
            // _LblBufferOverflow
            // 
            this._LblBufferOverflow.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._LblBufferOverflow.AutoSize = true;
            this._LblBufferOverflow.BackColor = System.Drawing.Color.Red;
            this._LblBufferOverflow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._LblBufferOverflow.ForeColor = System.Drawing.Color.White;
            this._LblBufferOverflow.Location = new System.Drawing.Point(477, 10);
            this._LblBufferOverflow.Name = "_LblBufferOverflow";
            this._LblBufferOverflow.Size = new System.Drawing.Size(263, 15);
            this._LblBufferOverflow.TabIndex = 0;
            this._LblBufferOverflow.Text = "Buffer overflow! Increase baud rate or sample interval.";
            this._LblBufferOverflow.Visible = false;
            // 
            // SignalDisplayDefault
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._LblBufferOverflow);
            this.Controls.Add(this._DataDisplayTable);
            this.Controls.Add(this._Graph);
            this.MinimumSize = new System.Drawing.Size(0, 50);
            this.Name = "SignalDisplayDefault";
            this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 80);
            this.Size = new System.Drawing.Size(763, 483);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ZedGraph.ZedGraphControl _Graph;
        private System.Windows.Forms.TableLayoutPanel _DataDisplayTable;
        private System.Windows.Forms.Label _LblBufferOverflow;
    }
}
