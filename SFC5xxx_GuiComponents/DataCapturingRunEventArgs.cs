/*
 * Holds one capture run request: duration in seconds, single-shot flag and CSV log path, set once
 * at construction.
 */
using System;

namespace SFC5xxx_GuiComponents
{
    public class DataCapturingRunEventArgs : EventArgs
    {
        public double CaptureTimeS { get; protected set; }
        public bool DoSingleShot { get; protected set; }
        public string DataLogCsvFilepath { get; protected set; }

        /// <summary>
        /// Values are stored without validation, so a zero time or null path passes through.
        /// </summary>
        public DataCapturingRunEventArgs(double captureTimeS, bool doSingleShot, string dataLogCsvFilepath)
        {
            this.CaptureTimeS = captureTimeS;
            this.DoSingleShot = doSingleShot;
            this.DataLogCsvFilepath = dataLogCsvFilepath;
        }
    }
}
