using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Provides the mainform of the GUIs.
    /// The form is already customized with default items and sizes to SFC5xxx GUI Standards.
    /// </summary>
    public partial class MainForm : Form
    {
        
        /// <summary>
        /// Holds the current state of the tab control
        /// </summary>
        public bool LockTabControl
        {
            // This is set from outside the class and read each time the user tries to leave a tab
            // page.
            get; set;
        }

        #region privateVariables

        /// <summary>
        /// @brief Instance of global event notifier
        /// </summary>
        private AppEventNotifier    _AppEventNotifier = null;
        
        /// <summary>
        /// As title indicates
        /// </summary>
        private MenuStrip           _MenuStrip        = null;
        
        /// <summary>
        /// As title indicates
        /// </summary>
        private TabControl          _TabControl       = null;
        
        /// <summary>
        /// Saves the name of the GUI tool, which will be display in the title bar
        /// </summary>
        private string              _ToolName         = "";
        
        /// <summary>
        /// Saves the main GUI's connector object
        /// </summary>
        private DeviceConnector     _Connector        = null;

        #endregion

        #region Public
        /// <summary>
        /// Default constructor for the main form.
        /// </summary>
        /// <param name="aAppEventNotifier">Instance of the AppEventNotifier</param>
        /// <param name="aConnector">Connector to the device</param>
        /// <param name="aToolName">Name of the app, which will be displayed in title bar</param>
        /// <param name="aSize">Minimum size of the form when first created</param>
        /// <param name="aMinimumSize"> Minimum size allowed by user resize on the window</param>
        public MainForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, string aToolName, Size aSize, Size aMinimumSize)
        {
            //*** Initialize all controls of the form       
            InitializeComponent();

            // Passing objects
            _AppEventNotifier = aAppEventNotifier;
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(AppEventHandler);

            // Passing string
            _ToolName = aToolName;

            // This sets the initial "Disconnected" title. It must come after _ToolName is
            // assigned. The DeviceWillDisconnect branch does not use _Connector, which is only
            // assigned further down.
            AppEventHandler(AppEventNotifier.AppEventType.DeviceWillDisconnect);

            // Passing Connector information
            _Connector = aConnector;

            // Adding menu
            _MenuStrip = new MenuStrip();

            // Adding tab control
            _TabControl = new TabControl();
            // This handler lets LockTabControl veto a change of page.
            _TabControl.Deselecting += new TabControlCancelEventHandler(TabControl_Deselecting);

            // Layout is suspended so the size changes and the added controls are laid out once,
            // when layout resumes below.
            this.SuspendLayout();

            // Passing sizing properties
            this.Size = aSize;
            this.MinimumSize = aMinimumSize;

            // Arranging MenuStrip
            _MenuStrip.Location = new Point(0, 0);

            // Arranging _TabControl
            _TabControl.Location = new Point(6, 30);

            // Add all controls to MainForm
            this.Controls.Add(_MenuStrip);
            this.Controls.Add(_TabControl);

            // Set reference to main menu to avoid some strange display issues in case the forms is created dynamically (f.e. load profile tool)
            this.MainMenuStrip = _MenuStrip;

            ResizeForm();

            this.ResumeLayout();
            this.PerformLayout();

            // upgrade saved settings to match current settings
            if (Properties.Settings.Default.IsFirstRun)
            {
                // ApplicationSettingsBase.Upgrade copies user settings of an earlier assembly
                // version into the current ones. A failure is ignored, and the defaults are kept.
                try
                {
                    Properties.Settings.Default.Upgrade();
                }
                catch
                {
                    // nothing to do here
                }
                
                // The flag is written to disk by Save in MainForm_FormClosing. After a normal
                // close, the upgrade is not repeated on later starts.
                Properties.Settings.Default.IsFirstRun = false;
            }
        }

        /// <summary>
        /// Adds a new tab page to the main form.
        /// </summary>
        /// <param name="aPageName">Name of the Tab Page, will be displayed in the form</param>
        /// <param name="aNbrOfColums">Number of panels in one row</param>
        /// <param name="aNbrOfRows">Number of panels in one column</param>
        public void AddTabPage(String aPageName, Int32 aNbrOfColums, Int32 aNbrOfRows)
        {
            this.SuspendLayout();

            _TabControl.Controls.Add(new SFC5xxxTabPage(_AppEventNotifier, aPageName, aNbrOfColums, aNbrOfRows));

            this.ResumeLayout();
        }

        /// <summary>
        /// Adds a panel to a tab page located by its name.
        /// </summary>
        /// <param name="aPageName">Name of tab page where panel should be added</param>
        /// <param name="aRow">Y position in tab page, based on the grid displayed</param>
        /// <param name="aStartColumn">X position in tab page (the first Column will be 0 too)</param>
        /// <param name="aNbrOfColumns">Number of columns enable for panel being added</param>
        /// <param name="aPanel">Panel representing an object e.g. a UC like Mass-Flow</param>
        public void AddPanel(String aPageName, Int32 aRow, Int32 aStartColumn, Int32 aNbrOfColumns, SFC5xxxPanel aPanel)
        {
            // Only direct children are searched, matching by control Name. This succeeds only if
            // the page created in AddTabPage carries aPageName as its Name.
            if (_TabControl.Controls.Find(aPageName, false).Length <= 0)
            {              
                throw new Exception("MainForm.AddPanel: a tab page with the name '" + aPageName + "' does not exist.");
            }

            // This compares the exact type, so a page derived from SFC5xxxTabPage is rejected too.
            if (_TabControl.Controls[aPageName].GetType() != typeof(SFC5xxxTabPage))
            {
                throw new Exception("MainForm.AddPanel: Tab page must be a SFC5xxxTabPage.");
            }

            ((SFC5xxxTabPage)_TabControl.Controls[aPageName]).AddPanel(aRow, aStartColumn, aNbrOfColumns, aPanel);
        }

        /// <summary>
        /// Adds a new menu with the given name to current main form.
        /// </summary>
        /// <param name="aMenuName">Name of the menu item</param>
        public void AddMenu(String aMenuName)
        {
            this.SuspendLayout();

            ToolStripMenuItem lCurrentMenu = new ToolStripMenuItem(aMenuName);
            // The Name is the key AddMenuItem uses to find this menu. If names are duplicated, the
            // indexer returns only the first match.
            lCurrentMenu.Name                      = aMenuName;
            lCurrentMenu.DisplayStyle              = ToolStripItemDisplayStyle.Text;
            lCurrentMenu.Size                      = new System.Drawing.Size(60, 20);

            _MenuStrip.Items.Add(lCurrentMenu);

            this.ResumeLayout();
        }

        /// <summary>
        /// Adds a new items to an already existing menu given by its name.
        /// </summary>
        /// <param name="aMenuName">Name of the menu were item should be added</param>
        /// <param name="aMenuItem">Instance of the menu item (click event should be attached) </param>
        public void AddMenuItem(String aMenuName, SFC5xxxMenuItem aMenuItem)
        {
            // Only top-level menus are searched, so items cannot be added to a submenu by its
            // name.
            if (_MenuStrip.Items.Find(aMenuName, false).Length <= 0)
            {
                throw new Exception("MainForm.AddMenuItem: a menu with the name '" + aMenuName + "' does not exist.");
            }

            ((ToolStripMenuItem)_MenuStrip.Items[aMenuName]).DropDownItems.Add(aMenuItem);
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        private MainForm()
        {
        }

        #endregion

        #region EventHandlerOfEventNotifier

        /// <summary>
        /// Controls the main GUI's contents, depending to the reason of notifier.
        /// </summary>
        /// <param name="aEventReason">Reason of application notifier</param>
        public void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                Version lVersion;
                string lTitleStr;

                // handle disconnect
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Update Title
                        lVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
                        lTitleStr = " V" + lVersion.Major + "." + lVersion.Minor.ToString().PadLeft(2, '0'); 
                        if (lVersion.Revision != 0)
                        {
                            lTitleStr += "  DEBUG STATE  ";
                        }

                        // This reads the product name and fixed address from the device. If a read
                        // fails, the exception is caught below and the title keeps its previous
                        // text.
                        this.Text = _ToolName + lTitleStr + " (Connected to '" +
                                    ((Melmevan.SHDLC.ShdlcDevice)_Connector.Device).ProductName + "' on Port '" +
                                    _Connector.GetCurrentConnectionSettings().ComPort + "', Address: " +
                                    ((Melmevan.SHDLC.ShdlcDevice)_Connector.Device).GetDeviceAddress(Melmevan.SHDLC.AddressType.Fixed) + ")";
                        break;

                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Update Title
                        lVersion = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;

                        lTitleStr = " V" + lVersion.Major + "." + lVersion.Minor.ToString().PadLeft(2, '0');                       
                        if (lVersion.Revision != 0)
                        {
                            lTitleStr += "  DEBUG STATE  ";
                        }

                        this.Text = _ToolName + lTitleStr + " (Disconnected)";
                        break;

                    // Missing event types
                    default:
                        // Every event type without a case ends here and shows an error box, so a
                        // new AppEventType needs its own case.
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region PrivateHelperFunctions

        /// <summary>
        /// Fits objects inside the main form for specified form size.
        /// </summary>
        private void ResizeForm()
        {
            this.SuspendLayout();
            // Resize is wired in InitializeComponent, which runs before these fields are assigned.
            // This method can therefore be called while they are still null.
            if (_MenuStrip != null)
            {
                // Sizes follow the outer form size, borders included. An 800 x 600 form gives a
                // 794 x 24 menu.
                _MenuStrip.Size = new System.Drawing.Size(this.Size.Width - 6, 24);
            }
            
            if (_TabControl != null)
            {
                // The same 800 x 600 form gives a 781 x 532 tab control at (6, 30), leaving room
                // for the menu, title bar and borders.
                _TabControl.Size = new System.Drawing.Size(this.Size.Width - 19, this.Size.Height - 68);
            }

            this.ResumeLayout();
        }

        #endregion

        #region EventHandlersMainForm

        /// <summary>
        /// Fits the form objects to the new size.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            ResizeForm();
        }

        /// <summary>
        /// Closes gracefully the device connection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Close the device
            if (_Connector.Connected)
            {
                try
                {
                    // Errors on disconnect are ignored, so the form still closes and the settings
                    // are still saved.
                    _Connector.Disconnect();
                }
                catch
                {
                    // nothing to do here...
                }
            }

            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Open serial connection after form is seen.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // Connecting in Shown lets the window appear before the port is opened. On failure
                // only a message is shown; the form stays open, and no retry is made here.
                _Connector.Connect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// locks the tab control so that no page can be change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabControl_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            if (LockTabControl)
            {
                MessageBox.Show("Changing the tab page is not allowed while data capturing is active.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling Deselecting keeps the current page selected.
                e.Cancel = true;
            }            
        }
        #endregion
    }
}
