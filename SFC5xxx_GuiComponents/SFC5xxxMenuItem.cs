/*
 * Serves as the base for the SFC5xxx menu entries. It stores the event notifier, the device
 * connector and the optional main form that subclasses use, subscribes the item to application
 * events and wires up its click. Every item starts disabled. Subclasses must override
 * AppEventHandler and ClickEventHandler, because the base versions throw.
 */
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class SFC5xxxMenuItem : ToolStripMenuItem
    {
        protected AppEventNotifier _AppEventNotifier;
        protected DeviceConnector _Connector;
        protected MainForm _MainForm;

        public SFC5xxxMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aDeviceConnector, string aItemName, string aToolTipText, Image aIcon, MainForm aMainForm = null)
        {
            _AppEventNotifier = aAppEventNotifier;
            // Because the subscription happens in the constructor, the subclass override receives
            // events from the moment the item exists.
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(AppEventHandler);
            _Connector = aDeviceConnector;
            _MainForm = aMainForm;

            // The item stays disabled until a subclass's event handler enables it.
            Enabled = false;
            Click += ClickEventHandler;
            Text = aItemName;
            Name = aItemName;
            ToolTipText = aToolTipText;

            if (aIcon != null)
            {
                // Rescale the icon to 24x24.
                Image = new Bitmap(aIcon, new System.Drawing.Size(24, 24));
                // Turns off ToolStrip scaling so the 24x24 bitmap is drawn at its own size.
                ImageScaling = ToolStripItemImageScaling.None;
            }
        }

        /// <summary>
        /// Because this constructor is private, subclasses must supply the notifier and connector
        /// through the public constructor.
        /// </summary>
        private SFC5xxxMenuItem()
        {
        }

        public virtual void ConnectedDeviceChanged(object o, bool aIsConnected)
        {
            throw new Exception(GetType().Name + ".ConnectedDeviceChanged: override of this function not found.");
        }

        protected virtual void ClickEventHandler(object sender, EventArgs e)
        {
            throw new Exception(GetType().Name + ".ClickEventHandler: override of this function not found.");
        }

        public virtual void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            throw new Exception(GetType().Name + ".AppEventHandler: override of this function not found.");
        }
    }
}
