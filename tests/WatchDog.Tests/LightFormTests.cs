/*
 * Drives WatchDogLight's LightForm as a user would, reaching its private controls and handlers by
 * reflection through Machine.Get and Machine.Call. Each window runs on an STA thread from
 * OnOwnThread, and Until pumps its messages while polling a condition, so the form's timers keep
 * firing during the waits. Joining the "machine" collection keeps these tests off each other's
 * state and under Machine's redirected registry and USB folder. The Board writes each packet it
 * gets to the captured console, and several checks search that log for the commands the form sent.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using WatchDogLight;
using Xunit;
using static WatchDog.Tests.Machine;

namespace WatchDog.Tests
{
    [Collection("machine")]
    public class LightFormTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so Reset runs before each one; it deletes the
        /// whole VID_11d7&amp;PID_41ff key, so the IsInstalledComplete value written here is the
        /// only value under it at the start.
        /// </summary>
        public LightFormTests()
        {
            Reset();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DeviceKey))
                key.SetValue("IsInstalledComplete", 1);
        }

        [Fact]
        public void TimesAndBoxesAreStoredAndShownAgain()
        {
            // With no stored settings the boxes start as reset checked and power unchecked, both
            // times at "5.0". Moving the reset track to 10 unchecks the reset box, and a second
            // form, made after the first is disposed, reads back 10 as "6.0" together with the
            // checked power box.
            OnOwnThread(() =>
            {
                using (LightForm form = new LightForm())
                {
                    form.Show();
                    Assert.True(Get<CheckBox>(form, "resetCheck").Checked);
                    Assert.Equal("5.0", Get<Label>(form, "timeReset_txt").Text);
                    Assert.False(Get<CheckBox>(form, "powerCheck").Checked);
                    Assert.Equal("5.0", Get<Label>(form, "timePwr_txt").Text);

                    Get<TrackBar>(form, "ResetTrack").Value = 10;
                    // Setting TrackBar.Value does not raise Scroll, so the handler is invoked
                    // directly with the arguments it expects.
                    Call(form, "ResetTrack_Scroll", null, EventArgs.Empty);
                    Assert.False(Get<CheckBox>(form, "resetCheck").Checked);
                    Get<CheckBox>(form, "powerCheck").Checked = true;
                }
                using (LightForm form = new LightForm())
                {
                    form.Show();
                    Assert.False(Get<CheckBox>(form, "resetCheck").Checked);
                    Assert.Equal("6.0", Get<Label>(form, "timeReset_txt").Text);
                    Assert.Equal(10, Get<TrackBar>(form, "ResetTrack").Value);
                    Assert.True(Get<CheckBox>(form, "powerCheck").Checked);
                }
            });
        }

        [Fact]
        public void BoardGetsTheSettingsAndPingsAndIsFoundAgainAfterItWasGone()
        {
            // The board is plugged in before the form exists, so the form must find it on its own.
            Board board = new Board(false);
            board.Plug();
            OnOwnThread(() =>
            {
                using (LightForm form = new LightForm())
                {
                    form.Show();
                    Until(() => Get<PictureBox>(form, "connectPic").Visible);
                    // Board log lines are "board: got  " followed by the packet's decimal bytes,
                    // so each searched string is one exact two-byte command. The trailing newline
                    // keeps "80 50" from matching the start of a longer packet.
                    Until(() => BoardLog.ToString().Contains("got  82 50\n") && BoardLog.ToString().Contains("got  80 255\n"));
                    // Splitting on the command gives one more part than it has matches, so more
                    // than 3 parts means at least three "83 84" commands, which repeat over time.
                    Until(() => BoardLog.ToString().Split(new[] { "got  83 84" }, StringSplitOptions.None).Length > 3);

                    Get<CheckBox>(form, "powerCheck").Checked = true;
                    // Checking the power box must send "80 50" within a second.
                    Until(() => BoardLog.ToString().Contains("got  80 50\n"), 1000);

                    board.Unplug();
                    Until(() => Get<PictureBox>(form, "disconnectPic").Visible, 2000);
                    Assert.False(Get<PictureBox>(form, "connectPic").Visible);

                    // Emptying the log means the "80 50" awaited next can only come after the
                    // re-plug, proving the form sends its settings again on reconnect.
                    BoardLog.GetStringBuilder().Clear();
                    board.Plug();
                    Until(() => Get<PictureBox>(form, "connectPic").Visible && BoardLog.ToString().Contains("got  80 50\n"));
                }
            });
            // The board is pulled out only after the form's thread has ended, so its port file is
            // gone before the next test.
            board.Unplug();
        }

        [Fact]
        public void MinimizingHidesTheWindowInTheTrayAndAClickBringsItBack()
        {
            OnOwnThread(() =>
            {
                using (LightForm form = new LightForm())
                {
                    form.Show();
                    NotifyIcon tray = Get<NotifyIcon>(form, "trayIcon");
                    Assert.False(tray.Visible);
                    form.WindowState = FormWindowState.Minimized;
                    // Minimizing must hide the taskbar entry and show the tray icon; clicking the
                    // icon must undo all three.
                    Until(() => !form.ShowInTaskbar && tray.Visible);

                    Call(form, "tray_clicked", tray, null);
                    Assert.Equal(FormWindowState.Normal, form.WindowState);
                    Assert.True(form.ShowInTaskbar);
                    Assert.False(tray.Visible);
                }
            });
        }

        [Fact]
        public void ASecondLaunchOpensNoSecondWindow()
        {
            string home = Path.Combine(Folder, "home");
            // Both launches share one HOME inside the tests' folder, so they see the same per-user
            // state and not the real user's.
            Func<Process> launch = () =>
            {
                ProcessStartInfo start = new ProcessStartInfo("mono", "WatchDogLight.exe") { UseShellExecute = false };
                start.EnvironmentVariables["HOME"] = home;
                return Process.Start(start);
            };
            using (Process first = launch())
            {
                // The first instance gets three seconds to start before the second one is
                // launched.
                System.Threading.Thread.Sleep(3000);
                using (Process second = launch())
                {
                    // The second launch must exit with code 0 within 20 s while the first keeps
                    // running; the first is then killed, since nothing else ends it.
                    Assert.True(second.WaitForExit(20000));
                    Assert.Equal(0, second.ExitCode);
                }
                Assert.False(first.HasExited);
                first.Kill();
            }
        }
    }
}
