using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Shows the name of one plotted signal in its colour and the mean of its samples of about the
    /// last second with the unit. Samples arrive on the UI thread.
    /// </summary>
    public class SignalValueDisplay : UserControl
    {
        #region Members
        private Label _LblSignalName;
        private Label _LblValue;
        private List<double> _Values = new List<double>();
        private double _SamplingTimeS = 1;
        private bool _DoDisplayUpdate = true;
        private string _UnitCode = string.Empty;
        #endregion

        public SignalValueDisplay()
        {
            InitializeComponent();
        }

        #region Public interface
        public string SignalName { set { _LblSignalName.Text = value; } }

        public double SamplingTimeS { set { _SamplingTimeS = value; } }

        /// <summary>False freezes the shown value: new samples are then left out.</summary>
        public bool DoDisplayUpdate { set { _DoDisplayUpdate = value; } }

        public Color TextColor { set { _LblSignalName.ForeColor = value; } }

        public string UnitCode
        {
            set
            {
                _UnitCode = value;
                UpdateDisplay();
            }
        }

        /// <summary>Empties the held samples and the shown value.</summary>
        public void Clear()
        {
            _Values.Clear();
            UpdateDisplay();
        }

        /// <summary>
        /// Adds new samples and keeps those of the last second. Lost samples (NaN) are held but
        /// left out of the mean.
        /// </summary>
        public void AddNewData(double[] aData)
        {
            if (!_DoDisplayUpdate)
            {
                return;
            }
            _Values.AddRange(aData);
            // One second holds 1 / SamplingTimeS samples, e.g. 100 at 0.01 s.
            int tCount = Math.Max(1, Convert.ToInt32(1 / _SamplingTimeS));
            if (_Values.Count > tCount)
            {
                _Values.RemoveRange(0, _Values.Count - tCount);
            }
            UpdateDisplay();
        }

        /// <summary>Rescales the held samples after a scaling change, e.g. by the new full scale.</summary>
        public void ScaleData(float aRatio)
        {
            for (int i = 0; i < _Values.Count; i++)
            {
                _Values[i] *= aRatio;
            }
            UpdateDisplay();
        }
        #endregion

        #region Private methods
        private void UpdateDisplay()
        {
            double tSum = 0;
            int tCount = 0;
            foreach (double tValue in _Values)
            {
                if (!double.IsNaN(tValue))
                {
                    tSum += tValue;
                    tCount++;
                }
            }
            // With no valid sample there is no value to show.
            _LblValue.Text = (tCount == 0 ? "-" : (tSum / tCount).ToString("G5", CultureInfo.InvariantCulture)) + " [" + _UnitCode + "]";
        }

        private void InitializeComponent()
        {
            this._LblSignalName = new System.Windows.Forms.Label();
            this._LblValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _LblSignalName
            // 
            this._LblSignalName.Dock = System.Windows.Forms.DockStyle.Top;
            this._LblSignalName.Name = "_LblSignalName";
            this._LblSignalName.Size = new System.Drawing.Size(200, 20);
            this._LblSignalName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _LblValue
            // 
            this._LblValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this._LblValue.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this._LblValue.Name = "_LblValue";
            this._LblValue.Text = "-";
            this._LblValue.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SignalValueDisplay
            // 
            this.Controls.Add(this._LblValue);
            this.Controls.Add(this._LblSignalName);
            this.MinimumSize = new System.Drawing.Size(0, 50);
            this.Name = "SignalValueDisplay";
            this.Size = new System.Drawing.Size(200, 50);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
