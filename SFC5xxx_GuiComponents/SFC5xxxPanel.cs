using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Base for the panels on the tab pages. The panel follows the application events and its own
    /// resizes from construction on; subclasses must override both handlers, since the base
    /// versions throw.
    /// </summary>
    public class SFC5xxxPanel : UserControl
    {
        protected AppEventNotifier _AppEventNotifier;
        protected DeviceConnector _Connector;
        protected ErrorProvider _ErrorProvider;

        public SFC5xxxPanel(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) : this()
        {
            _AppEventNotifier = aAppEventNotifier;
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(AppEventHandler);
            _Connector = aConnector;
            Resize += ResizeHandler;
        }

        protected SFC5xxxPanel()
        {
            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
        }

        public virtual void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            throw new Exception(GetType().Name + ".AppEventHandler: override of this function not found.");
        }

        public virtual void ResizeHandler(object sender, EventArgs e)
        {
            throw new Exception(GetType().Name + ".ResizeHandler: override of this function not found.");
        }
    }

    /// <summary>
    /// Base for the panels that display the signals of the device.
    /// </summary>
    public class SignalDisplay : SFC5xxxPanel
    {
        public SignalDisplay(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) : base(aAppEventNotifier, aConnector)
        {
        }
    }
}
