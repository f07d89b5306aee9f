using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;


namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Base class for signal buffer configuration panels
    /// </summary>
    public class SignalBufferConfig : SFC5xxxPanel
    {
        /// <summary>
        /// This is a fixed count of buffer channels, exposed through NoOfChannels.
        /// </summary>
        private const int _NoOfSignalBufferChannels = 3;

        /// <summary>
        /// Designer components
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Returns the number of setpoints (SPs) and signals
        /// which can be connected to the DCS signal buffer
        /// </summary>
        public int NoOfChannels
        {
            get { return _NoOfSignalBufferChannels; }
        }


        /// <summary>
        /// Resize in parent object is handled in this dumy class
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {
            // Derived panels must override this. The base version throws, so a missing override
            // shows up at the first call.
            throw new Exception(this.GetType().Name + ".ResizeHandler: override of this function not found.");
        }


        /// <summary>
        /// Event handler that enables/disables controls depending on the connection status
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            // Any panel built on this base has to handle app events itself. Calling the base
            // version is always an error.
            throw new Exception(this.GetType().Name + ".AppEventHandler: override of this function not found.");
        }


        public SignalBufferConfig(AppEventNotifier aAppEventNotifier,
                                    DeviceConnector aConnector)
                                    : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();
        }


        /// <summary>
        /// This parameterless constructor skips InitializeComponent and the base connector setup.
        /// The connector and notifier are never passed in here.
        /// </summary>
        protected SignalBufferConfig()
        {
        }


        /// <summary>
        /// The property is write-only. The base setter always throws, so derived panels must
        /// override it.
        /// </summary>
        public virtual bool SignalCaptureRunning { set { throw new Exception(this.GetType().Name + ".SignalCaptureRunning: override of this property not found."); } }


        #region Component Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SignalBufferConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SignalBufferConfig";
            this.Size = new System.Drawing.Size(536, 97);
            this.ResumeLayout(false);
        }


        #endregion
    }
}
