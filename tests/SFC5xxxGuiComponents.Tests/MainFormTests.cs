/*
 * Tests the main window through Gui. It checks that showing the window connects and puts the
 * device, port and address in the title. It checks that Close and Open switch the title, the
 * enabled state of Open, Close and Reset, and the notifier's events. It checks that AddPanel
 * places a panel only on a tab page that exists.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ShowingConnectsAndCloseOpenSwitchTitleAndItems()
        {
            using (Gui gui = new Gui())
            {
                var events = new System.Collections.Generic.List<AppEventNotifier.AppEventType>();
                // Subscribed after the constructor has waited for the connection, so the start-up
                // connect is not recorded and index 0 holds whatever Close sends.
                Gui.Field<AppEventNotifier>(gui.Form, "_AppEventNotifier").AppEvent += events.Add;
                Assert.Contains("Connected to 'SFC5400' on Port '" + gui.Port + "', Address: 0", gui.Form.Text);
                Assert.False(gui.MenuItem("Open").Enabled);
                Assert.True(gui.MenuItem("Close").Enabled);
                Assert.True(gui.MenuItem("Reset").Enabled);

                gui.MenuItem("Close").PerformClick();
                Assert.Equal(AppEventNotifier.AppEventType.DeviceWillDisconnect, Assert.Single(events));
                Assert.EndsWith("(Disconnected)", gui.Form.Text);
                Assert.True(gui.MenuItem("Open").Enabled);
                Assert.False(gui.MenuItem("Close").Enabled);
                Assert.False(gui.MenuItem("Reset").Enabled);

                gui.MenuItem("Open").PerformClick();
                Assert.Equal(AppEventNotifier.AppEventType.DeviceConnected, events[1]);
                Assert.Contains("Connected to", gui.Form.Text);
                Assert.False(gui.MenuItem("Open").Enabled);
                // Dialogs logs every modal window it answers, so an empty list means neither
                // switch opened one.
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void AddPanelNeedsAnExistingPageAndLaysThePanelOutOnIt()
        {
            using (Gui gui = new Gui())
            {
                var panel = new ShdlcAndAddressConfigPanel(new AppEventNotifier(), null);
                // Assert.Throws requires the exact type, so AddPanel must throw a plain Exception
                // here, not a subclass.
                var error = Assert.Throws<Exception>(() => gui.Form.AddPanel("Missing", 0, 0, 1, panel));
                Assert.Contains("'Missing' does not exist", error.Message);

                gui.Form.AddTabPage("Extra", 2, 1);
                gui.Form.AddPanel("Extra", 0, 1, 1, panel);
                TabPage page = Gui.All<TabPage>(gui.Form).Single(p => p.Name == "Extra");
                // The panel is placed in a TableLayoutPanel that sits inside the page, hence
                // Parent.Parent.
                Assert.Same(page, panel.Parent.Parent);
                var grid = (TableLayoutPanel)panel.Parent;
                Assert.Equal(1, grid.GetColumn(panel));
                Assert.True(grid.GetRowHeights()[0] >= panel.MinimumSize.Height);
            }
        }
    }
}
