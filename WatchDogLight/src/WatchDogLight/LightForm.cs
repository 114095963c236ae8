/*
 * Drives a USB watchdog device from a small tray-capable window. On load it reads the reset and
 * shutdown settings from the registry-backed SettingManager, prepares the device if needed, and
 * polls every 400 ms until the device with ids 11d7:41ff opens. After connecting, it sends both
 * delays, then pings the device with STATUS every 400 ms and treats two ticks without a reply as a
 * disconnect, after which it returns to polling. Checkbox and slider handlers save each change
 * and, while a device is open, send the new value right away. SingleInstanceApplication runs the
 * form so that only one copy runs at a time.
 */
using System;
using System.Windows.Forms;
using LibUsbDotNet;
using LibUsbDotNet.Main;
using WatchDogUtility;
using static WatchDogGUI.Constants;

namespace WatchDogLight
{
    public partial class LightForm : Form
    {
        /// <summary>
        /// Whether the reset and shutdown timers are enabled, and their delays in minutes; the
        /// sliders keep the delays within 1.0 to 10.0.
        /// </summary>
        bool needReset = true;
        double resetTime = 5.0;
        bool needPower = false;
        double powerTime = 5.0;

        /// <summary>
        /// True from a successful open in CheckDeviceHandler until NeedSendStatus tears the
        /// connection down; it selects which of the two timers does the work.
        /// </summary>
        bool status = false;
        UsbDeviceFinder finder;
        UsbDevice device;
        IUsbDevice devInterface;
        Timer deviceCheckTimer;
        Timer sendStatusTimer;
        UsbEndpointWriter uWriter;
        UsbEndpointReader uReader;
        /// <summary>
        /// Receives the byte count from every write and read; only MakeDeviceSettings checks it.
        /// </summary>
        int length;
        /// <summary>
        /// Pings sent since the last data from the device; the reader's DataReceived event resets
        /// it to zero.
        /// </summary>
        int errorCounts = 0;

        Language Lang;
        WatchDogUtility.SettingManager manager;

        public LightForm()
        {
            InitializeComponent();
        }
        
        private void LightForm_Load(object sender, EventArgs e)
        {
            String path = null;
            Lang = new Language(path);
            if (path!=null){
                resetCheck.Text = Lang.resetpcafter;
                powerCheck.Text = Lang.shutdownpcafter;
            }
            
            // The manager must exist before the checkboxes are set below, because their
            // CheckedChanged handlers call manager.Save.
            manager = new WatchDogUtility.SettingManager();
            // When SettingsOn returns false, the four defaults are written so that the Load and
            // Parse calls further down find values.
            if (!manager.SettingsOn("Software\\WatchDogLight"))
            {
                manager.Save("ResetSt", true);
                manager.Save("ResetTime", 5.0);
                manager.Save("PowerSt", false);
                manager.Save("PowerTime", 5.0);
            }

            connectPic.Visible = false;
            trayIcon.Visible = false;
            trayIcon.Text = "WatchDogLight: " + (status ? Lang.connected : Lang.disconnected);

            // Uses the same vendor and product ids as the finder below; if the device is not
            // prepared, the user can allow preparation or cancel, and the process exits on cancel
            // or on INIT_FAILED.
            WatchDogUtility.Initial init = new WatchDogUtility.Initial("11d7", "41ff");
            if (!init.IsInitComplete())
            {
                if (MessageBox.Show(
                                    Lang.initfirst,
                                    Lang.message,
                                    MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Asterisk
                                   ) == DialogResult.Cancel)
                {
                    MessageBox.Show(
                                    Lang.initreject,
                                    Lang.message,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                                   );
                    System.Environment.Exit(0);
                }
                else
                {
                    if (init.InitDevice() == INIT_FAILED)
                    {
                        MessageBox.Show(
                                        Lang.initfailed,
                                        Lang.error,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error
                                        );
                        System.Environment.Exit(0);
                    }
                    else
                    {
                        MessageBox.Show(
                                        Lang.initcomplete,
                                        Lang.message,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk
                                       );
                    }
                }
            }
            
            resetCheck.Checked = Boolean.Parse(manager.Load("ResetSt"));
            resetTime = double.Parse(manager.Load("ResetTime"));
            timeReset_txt.Text = resetTime.ToString("F1");
            // Inverse of the slider mapping: 5.0 minutes gives (5.0 - 1.0) * 2 = 8, the designer's
            // default position.
            ResetTrack.Value = (int)((resetTime - 1.0) * 2.0);

            powerCheck.Checked = Boolean.Parse(manager.Load("PowerSt"));
            powerTime = double.Parse(manager.Load("PowerTime"));
            timePwr_txt.Text = powerTime.ToString("F1");
            PowerOffTrack.Value = (int)((powerTime - 1.0) * 2.0);

            finder = new UsbDeviceFinder(0x11d7, 0x41ff);

            sendStatusTimer = new Timer();
            sendStatusTimer.Interval = 400;
            sendStatusTimer.Tick += new EventHandler(NeedSendStatus);
            sendStatusTimer.Enabled = false;

            deviceCheckTimer = new Timer();
            deviceCheckTimer.Interval = 400;
            deviceCheckTimer.Tick += new EventHandler(CheckDeviceHandler);
            deviceCheckTimer.Enabled = true;
            // Called directly once so that a device that is already plugged in connects without
            // waiting for the first 400 ms tick.
            CheckDeviceHandler(deviceCheckTimer, null);
        }

        /// <summary>
        /// Also fires when Load restores the stored value, but device is still null then, so it
        /// only saves.
        /// </summary>
        private void resetCheck_CheckedChanged(object sender, EventArgs e)
        {
            needReset = resetCheck.Checked;
            manager.Save("ResetSt", needReset);
            if (needReset && device != null)
            {
                // Command 82 carries the reset delay in tenths of a minute, and 255 switches it
                // off; power uses command 80 in the same way.
                byte[] data = new byte[] { 82, (byte)(resetTime * 10.0) };
                uWriter.Write(data, 200, out length);
            }
            else if (!needReset && device != null)
            {
                byte[] data = new byte[] { 82, 255 };
                uWriter.Write(data, 200, out length);
            }
        }

        private void powerCheck_CheckedChanged(object sender, EventArgs e)
        {
            needPower = powerCheck.Checked;
            manager.Save("PowerSt", needPower);
            if (needPower && device != null)
            {
                byte[] data = new byte[] { 80, (byte)(powerTime * 10.0) };
                uWriter.Write(data, 200, out length);
            }
            else if (!needPower && device != null)
            {
                byte[] data = new byte[] { 80, 255 };
                uWriter.Write(data, 200, out length);
            }
        }

        private void ResetTrack_Scroll(object sender, EventArgs e)
        {
            // Positions 0 to 18 map to 1.0 to 10.0 minutes in half-minute steps, so position 8
            // gives 5.0.
            resetTime = ResetTrack.Value / 2.0 + 1.0;
            manager.Save("ResetTime", resetTime);
            timeReset_txt.Text = resetTime.ToString("F1");
            if (needReset)
            {
                // Clearing the checkbox raises resetCheck_CheckedChanged, which saves ResetSt as
                // false and sends 255 to a connected device, so a changed delay only takes effect
                // when the box is checked again.
                needReset = resetCheck.Checked = false;
            }
        }

        private void PowerOffTrack_Scroll(object sender, EventArgs e)
        {
            powerTime = PowerOffTrack.Value / 2.0 + 1.0;
            manager.Save("PowerTime", powerTime);
            timePwr_txt.Text = powerTime.ToString("F1");
            if (needPower)
            {
                needPower = powerCheck.Checked = false;
            }
        }

        /// <summary>
        /// Runs on the UI timer only while status is false; a device that is not found leaves
        /// everything as it is until the next tick.
        /// </summary>
        public void CheckDeviceHandler(object sender, EventArgs e)
        {
            if (!status)
            {
                device = UsbDevice.OpenUsbDevice(finder);
                if (device != null)
                {
                    devInterface = device as IUsbDevice;
                    devInterface.SetConfiguration(1);
                    devInterface.ClaimInterface(0);
                    connectPic.Visible = true;
                    disconnectPic.Visible = false;
                    status = true;
                    trayIcon.Text = "WatchDogLight: " + (status ? Lang.connected : Lang.disconnected);
                    uWriter = device.OpenEndpointWriter(WriteEndpointID.Ep01);
                    uReader = device.OpenEndpointReader(ReadEndpointID.Ep01);

                    // The settings exchange runs before DataReceived is enabled, so its own Read
                    // calls receive the replies; if it fails, the program exits.
                    if (!MakeDeviceSettings())
                    {
                        MessageBox.Show(
                                        "Fatal error! Reconnect the device and restart program.",
                                        "Error!",
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error
                                       );
                        System.Environment.Exit(-1);
                    }

                    uReader.DataReceived += uReader_DataReceived;
                    uReader.DataReceivedEnabled = true;
                    // Hands over from polling for the device to pinging it; this first STATUS
                    // write does not raise errorCounts.
                    deviceCheckTimer.Enabled = false;
                    sendStatusTimer.Enabled = true;
                    uWriter.Write(STATUS, 200, out length);
                }
            }
            
        }

        /// <summary>
        /// Sends the reset command and then the power command, each with a 100 ms write, waits up
        /// to 100 ms for a two-byte reply, and retries once when nothing arrives. It returns false
        /// if either command goes unanswered twice.
        /// </summary>
        private Boolean MakeDeviceSettings()
        {
            // For example, 5.0 min gives 50 and 10.0 min gives 100. When unchecked, 255 is sent.
            byte data = (byte)(resetCheck.Checked ? resetTime * 10.0 : 255.0);
            uWriter.Write(new byte[] { 82, data }, 100, out length);
            uReader.Read(new byte[2], 100, out length);
            if (length == 0)
            {
                uWriter.Write(new byte[] { 82, data }, 100, out length);
                uReader.Read(new byte[2], 100, out length);
                if (length == 0)
                {
                    return false;
                }
            }

            data = (byte)(powerCheck.Checked ? powerTime * 10.0 : 255.0);
            uWriter.Write(new byte[] { 80, data}, 100, out length);
            uReader.Read(new byte[2], 100, out length);
            if (length == 0)
            {
                uWriter.Write(new byte[] { 80, data }, 100, out length);
                uReader.Read(new byte[2], 100, out length);
                if (length == 0)
                {
                    return false;
                }
            }
            return true;
        }


        private void uReader_DataReceived(object sender, EndpointDataEventArgs e)
        {
            errorCounts = 0;
        }

        public void NeedSendStatus(object sender, EventArgs e)
        {
            // Trace after connecting: tick 1 sends a ping and sets the count to 1, tick 2 sends a
            // ping and sets it to 2, and tick 3 disconnects unless a reply reset the count in
            // between.
            if (status && errorCounts >= 2)
            {
                sendStatusTimer.Enabled = false;
                uReader.DataReceived -= uReader_DataReceived;
                uReader.DataReceivedEnabled = false;
                disconnectPic.Visible = true;
                connectPic.Visible = false;
                status = false;
                trayIcon.Text = "WatchDog: " + (status ? Lang.connected : Lang.disconnected);
                // Releases the interface, aborts both endpoints, closes the device and calls
                // UsbDevice.Exit, then turns polling back on so that a reconnected device is
                // opened again.
                devInterface.ReleaseInterface(0);
                uWriter.Abort();
                uReader.Abort();
                device.Close();
                device = null;
                UsbDevice.Exit();
                deviceCheckTimer.Enabled = true;
            }
            else
            {
                uWriter.Write(STATUS, 200, out length);
                // The increment is atomic because the reset to zero happens in the reader's event
                // handler.
                System.Threading.Interlocked.Increment(ref errorCounts);
            }
        }

        private void Form_Resized(object sender, EventArgs e)
        {
            // Minimizing removes the window from the taskbar and shows the tray icon; tray_clicked
            // does the reverse.
            if (this.WindowState == FormWindowState.Minimized)
            {
                ShowInTaskbar = false;
                trayIcon.Visible = true;
            }
        }

        internal void tray_clicked(object sender, MouseEventArgs e)
        {
            trayIcon.Visible = false;
            ShowInTaskbar = true;
            WindowState = FormWindowState.Normal;
        }
    }

    #region SingleInstance
    /// <summary>
    /// Uses the Visual Basic application framework with IsSingleInstance set, so a second launch
    /// raises StartupNextInstance in the running copy through startupHandler and does not open
    /// another window.
    /// </summary>
    public class SingleInstanceApplication : Microsoft.VisualBasic.ApplicationServices.WindowsFormsApplicationBase
    {
        private SingleInstanceApplication()
        {
            this.IsSingleInstance = true;
        }

        public static void Run(Form f, Microsoft.VisualBasic.ApplicationServices.StartupNextInstanceEventHandler startupHandler)
        {
            SingleInstanceApplication app = new SingleInstanceApplication();
            app.MainForm = f;
            app.StartupNextInstance += startupHandler;
            app.Run(Environment.GetCommandLineArgs());
        }
    }
    #endregion
}
