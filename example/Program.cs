/*
 * Starts the example application. Main sets up WinForms, builds the main window through
 * CreateMainForm and runs it as the message loop. CreateMainForm creates one AppEventNotifier, one
 * DeviceConnector and one SignalConfigHelper and hands these same instances to every menu item and
 * panel, so they share one connection and one event channel. Each menu and tab page is added
 * before the items or panels that are added under its name.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;

namespace SFC5xxxExample
{
    /// <summary>
    /// The host of the GUI components: it puts the main window together from the menu items and
    /// panels of the library and runs it. The device is the simulated one of the driver stand-in,
    /// on the port given as first argument (COM1 if none).
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// WinForms needs a single-threaded apartment on the UI thread for its COM-based parts,
        /// such as the clipboard and common dialogs.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before the first window is created. False makes controls draw text
            // with GDI TextRenderer rather than GDI+ by default.
            Application.SetCompatibleTextRenderingDefault(false);
            // Run returns when the main form closes, which ends the application.
            Application.Run(CreateMainForm(args.Length > 0 ? args[0] : "COM1"));
        }

        /// <summary>
        /// Builds the main window with every menu item and panel. They all subscribe to the
        /// notifier before the form is shown, since the form connects when it is shown.
        /// </summary>
        public static MainForm CreateMainForm(string aComPort)
        {
            AppEventNotifier notifier = new AppEventNotifier();
            // The connector gets the same notifier that every component below receives.
            DeviceConnector connector = new DeviceConnector(notifier, new ConnectionSettings(aComPort, 115200, 0));
            SignalConfigHelper signals = new SignalConfigHelper(notifier, connector);
            MainForm form = new MainForm(notifier, connector, "SFC5xxx Example", new Size(1100, 980), new Size(800, 600));

            form.AddMenu("Session");
            form.AddMenuItem("Session", new OpenSessionMenuItem(notifier, connector));
            form.AddMenuItem("Session", new CloseSessionMenuItem(notifier, connector));

            form.AddMenu("Device");
            form.AddMenuItem("Device", new DeviceResetMenuItem(notifier, connector));
            form.AddMenuItem("Device", new FactoryResetMenuItem(notifier, connector));
            form.AddMenuItem("Device", new FirmwareUpdateMenuItem(notifier, connector));
            form.AddMenuItem("Device", new GetErrorStateMenuItem(notifier, connector));
            // The tools item is kept in a variable because its sub-items are added to its
            // DropDownItems after it is already in the menu.
            AdvancedSettingsAndToolsMenuItem tools = new AdvancedSettingsAndToolsMenuItem(notifier, connector);
            form.AddMenuItem("Device", tools);
            tools.DropDownItems.Add(new AdvancedValveControlMenuItem(notifier, connector, form));
            tools.DropDownItems.Add(new ControllerConfigMenuItem(notifier, connector, form));
            tools.DropDownItems.Add(new ControllerUserGainMenuItem(notifier, connector));
            tools.DropDownItems.Add(new GasParameterConfigMenuItem(notifier, connector));
            tools.DropDownItems.Add(new GasRecognitionMenuItem(notifier, connector, form));
            tools.DropDownItems.Add(new SensorTemperatureMenuItem(notifier, connector, form));
            tools.DropDownItems.Add(new UserDefinedMediumUnitMenuItem(notifier, connector, signals));

            // Read as row, start column and column count, like SFC5xxxTabPage.AddPanel, this 2 × 4
            // grid holds two panels side by side in row 0 and one panel in column 0 of row 1. Rows
            // 2 and 3 each hold one panel spanning both columns.
            form.AddTabPage("Signals", 2, 4);
            form.AddPanel("Signals", 0, 0, 1, new SignalDisplayRunControl(notifier, connector, signals));
            form.AddPanel("Signals", 0, 1, 1, new SignalBufferConfigUser(notifier, connector, signals));
            form.AddPanel("Signals", 1, 0, 1, new ScalingControl(notifier, connector, signals));
            // The panel is given these five setpoint sources and the VolatileSelect selection
            // mode.
            form.AddPanel("Signals", 2, 0, 2, new SetpointPanelUser(notifier, connector, signals,
                new[] { SetpointSource.Shdlc, SetpointSource.AnalogInput, SetpointSource.FunctionGenerator, SetpointSource.PWM, SetpointSource.PWMFilt },
                SetpointPanelUser.SelectionMode.VolatileSelect));
            form.AddPanel("Signals", 3, 0, 2, new SignalDisplayDefault(notifier, connector, signals, form));

            form.AddTabPage("Calibration", 1, 2);
            // Enum.GetValues yields every ContextMenuItem value. The cast is needed because
            // GetValues returns a plain Array.
            form.AddPanel("Calibration", 0, 0, 1, new CalibPanelSimple(notifier, connector,
                (FlashLocationControlSimple.ContextMenuItem[])Enum.GetValues(typeof(FlashLocationControlSimple.ContextMenuItem)), true));
            form.AddPanel("Calibration", 1, 0, 1, new FlowRecalibrationCustomizedPanel(notifier, connector));

            // A single column of four rows, with one panel in each row.
            form.AddTabPage("Communication", 1, 4);
            form.AddPanel("Communication", 0, 0, 1, new ShdlcAndAddressConfigPanel(notifier, connector));
            form.AddPanel("Communication", 1, 0, 1, new DeviceNetMacIdBaudratePanel(notifier, connector));
            form.AddPanel("Communication", 2, 0, 1, new DeviceNetInputOutputAssemblies(notifier, connector));
            form.AddPanel("Communication", 3, 0, 1, new DeviceNetFlowUnit(notifier, connector, signals));
            return form;
        }
    }
}
