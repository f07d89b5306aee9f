using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// The SetpointConfig is the base panel to configure the setpoint. Derived panels read the current 
    /// configuration if they get a DeviceConnected event from the AppEventNotifier.
    /// </summary>
    public class SetpointConfig : SFC5xxxPanel
    {
        /// <summary>
        /// Holds designer-created components; stays null in this panel, which the Dispose check
        /// allows for.
        /// </summary>
        private IContainer components;

        //_____ M E T H O D S ______________________________________________________________

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        /// <param name="aAppEventNotifier">A reference to the main applications event notifier.</param>
        /// <param name="aConnector">A reference to the connector object.</param>
        public SetpointConfig(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) 
            : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Derived panels must override this; the base version always throws, so a panel that
        /// forgets it fails at the first resize instead of silently ignoring it.
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {
            throw new Exception(GetType().Name + ".ResizeHandler: override of this function not found.");
        }

        /// <summary>
        /// Always throws here, so every derived panel has to handle the application events itself.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            throw new Exception(GetType().Name + ".AppEventHandler: override of this function not found.");
        }

        /// <summary>
        /// Derived panels override this to load their controls from the connected device; the base
        /// version always throws.
        /// </summary>
        public virtual void ReadFromDevice()
        {
            throw new Exception(GetType().Name + ".ReadFromDevice: override of this function not found.");
        }

        /// <summary>
        /// Disable the default constructor.
        /// </summary>
        private SetpointConfig()
        {
        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is only created when components are added, so it can still be
            // null here.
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
            this.SuspendLayout();
            // 
            // SetpointConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "SetpointConfig";
            this.Size = new System.Drawing.Size(536, 97);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

    }
}
