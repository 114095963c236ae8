/*
 * Exercises WatchDogUtility against the Board over the loopback USB bus and the redirected
 * registry: first-run setup through Initial, firmware checking and writing through Bootldr, sensor
 * readings through DevHndl, and round trips through Pinger. The firmware test builds its own
 * files, a header of total length and checksum followed by the payload, and answers the modal open
 * dialog from a timer on the dialog's thread. The readings test points HWMON_PATH at a folder of
 * sensor files that it writes. Codes are compared as numbers, with the library's names beside
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using OpenHardwareMonitor.GUI;
using OpenHardwareMonitor.Hardware;
using WatchDogGUI;
using WatchDogUtility;
using Xunit;
using static WatchDog.Tests.Machine;

namespace WatchDog.Tests
{
    [Collection("machine")]
    public class UtilityTests
    {
        public UtilityTests() { Reset(); }

        [Fact]
        public void FirstRunSetUpNeedsTheBoardAndIsRememberedOnlyWhenItWorks()
        {
            // Setup fails with no board, and also after the board was plugged and pulled out, even
            // though its first plug left the device key behind. Setup is recorded as complete only
            // once it succeeds with the board present, and it stays complete after the board is
            // gone. Success also turns EnhancedPowerManagementEnabled from the 1 that the board's
            // plug wrote to 0.
            Initial init = new Initial("11d7", "41ff");
            Assert.Equal(100, init.InitDevice()); // INIT_FAILED

            Board board = new Board(false);
            board.Plug();
            board.Unplug();
            Assert.Equal(100, init.InitDevice());
            Assert.False(init.IsInitComplete());

            board.Plug();
            Assert.Equal(101, init.InitDevice()); // INIT_COMPLETE
            board.Unplug();
            Assert.True(init.IsInitComplete());
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(DeviceKey))
                Assert.Equal(0, key.GetValue("EnhancedPowerManagementEnabled"));
        }

        /// <summary>Answers the firmware dialog as a user would: enters the file's path and opens it, or cancels.</summary>
        static int Prepare(Bootldr boot, string path)
        {
            int code = -1;
            // MakePreparing blocks in a modal dialog, so a timer on the same STA thread fires
            // inside the dialog's message loop after 500 ms. It stops first so that it acts only
            // once, fills each editable combo box with the path, and clicks Open, or Cancel when
            // the path is null.
            OnOwnThread(() =>
            {
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer { Interval = 500 };
                answer.Tick += (sender, e) =>
                {
                    answer.Stop();
                    Form dialog = Application.OpenForms.Cast<Form>().Single(form => form.Text == "Select firmware file");
                    foreach (ComboBox name in All(dialog).OfType<ComboBox>().Where(box => box.DropDownStyle == ComboBoxStyle.DropDown))
                        name.Text = path;
                    All(dialog).OfType<Button>().Single(button => button.Text == (path == null ? "Cancel" : "Open")).PerformClick();
                };
                answer.Start();
                code = boot.MakePreparing("Select firmware file", "Firmware file (*.bin)|*.bin|All files (*.*)|*.*");
            });
            return code;
        }

        static IEnumerable<Control> All(Control parent)
        {
            // Flattens the control tree depth first, each child before its own descendants,
            // because the file-name box and the buttons can sit inside nested containers.
            return parent.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child)));
        }

        [Fact]
        public void FirmwareIsCheckedThenWrittenToTheBoardInBootMode()
        {
            // 2042 bytes are not a whole number of 32-byte packets, so the last packet is shorter.
            byte[] payload = Enumerable.Range(0, 2042).Select(i => (byte)(i * 7)).ToArray();
            // The header is two 4-byte ints, so the first field is 8 + 2042 = 2050. The checksum
            // is the byte sum times 31.
            int checksum = payload.Sum(b => b) * 31;
            Func<string, byte[], string> write = (name, bytes) =>
            {
                string path = Path.Combine(Folder, name);
                using (BinaryWriter writer = new BinaryWriter(File.Create(path)))
                {
                    writer.Write(8 + bytes.Length);
                    writer.Write(checksum);
                    writer.Write(bytes);
                }
                return path;
            };
            string file = write("firmware.bin", payload);
            // Byte 100 is 700 mod 256 = 188 and becomes 189, so the sum rises by one while the
            // stored checksum stays the same, and the file must be rejected as code 2.
            string changed = write("changed.bin", payload.Select((b, i) => i == 100 ? (byte)(b + 1) : b).ToArray());
            Bootldr boot = new Bootldr();
            Assert.Equal(1, Prepare(boot, null)); // NOT_SELECT
            // The file is only read, so another reader that shares it for reading only does not stop it.
            using (File.Open(file, FileMode.Open, FileAccess.Read, FileShare.Read))
                Assert.Equal(0, Prepare(boot, file)); // CORRECT
            Assert.False(boot.ReadyToBoot());

            Board board = new Board(true);
            board.Plug();
            Assert.True(boot.ReadyToBoot());
            Assert.Equal(0, boot.BootFirmware());
            // The board keeps only what followed ERASE: 63 full 32-byte packets and one of 26
            // bytes. Its file must therefore match the 2042-byte payload exactly, without the
            // 8-byte header.
            Until(() => File.Exists(Board.FirmwareFile) && new FileInfo(Board.FirmwareFile).Length == payload.Length);
            Assert.Equal(payload, File.ReadAllBytes(Board.FirmwareFile));
            board.Unplug();

            // The same Bootldr, after a finished boot, must still reject a changed file.
            Assert.Equal(2, Prepare(boot, changed)); // CORRUPT
        }

        [Fact]
        public void ReadingsComeFromTheHwmonFolderAndTheCpuLoad()
        {
            string hwmon = Path.Combine(Folder, "hwmon");
            Directory.CreateDirectory(Path.Combine(hwmon, "hwmon0"));
            File.WriteAllText(Path.Combine(hwmon, "hwmon0", "fan1_input"), "1200\n");
            Environment.SetEnvironmentVariable("HWMON_PATH", hwmon);
            Computer computer = new Computer { CPUEnabled = true };
            computer.Open();
            computer.Accept(new UpdateVisitor());
            IHardware cpu = computer.Hardware.Single();
            // With a fan file but no temperature file, the parameter Temp is -100 while GetDevTemp
            // gives 0.
            Assert.Equal(-100, DevHndl.GetDevParam(cpu).Temp); // UNDEF
            Assert.Equal(0, DevHndl.GetDevTemp(cpu));

            // Temperature files hold thousandths of a degree. The expected 52 comes from temp2's
            // 52000, not temp1's 45000, and the empty file in the root folder must not spoil the
            // reading.
            File.WriteAllText(Path.Combine(hwmon, "temp1_input"), ""); // a sensor with no reading, listed first
            File.WriteAllText(Path.Combine(hwmon, "hwmon0", "temp1_input"), "45000\n");
            File.WriteAllText(Path.Combine(hwmon, "hwmon0", "temp2_input"), "52000\n");
            // Opening again makes the computer find the temperature files added since the first
            // Open.
            computer.Open();
            computer.Accept(new UpdateVisitor());
            cpu = computer.Hardware.Single();
            DevParam param = DevHndl.GetDevParam(cpu);
            Assert.Equal(52, param.Temp);
            Assert.Equal(1200, param.Rpm);
            Assert.InRange(param.Load, 0, 100);
            Assert.Equal(52, DevHndl.GetDevTemp(cpu));
            // One decimal digit, with a point or a comma depending on the current culture.
            Assert.Matches(@"^\d+[.,]\d$", DevHndl.GetCPULoad(cpu));
            // Null hardware gives -1, kept apart from the -100 of a missing sensor.
            Assert.Equal(-1, DevHndl.GetDevParam(null).Temp);
        }

        static Pinger Ping(string host)
        {
            Pinger pinger = new Pinger(host, 1000);
            pinger.StartPing();
            Until(() => pinger.GetAnswer() != "wait");
            // The text is set just before the number, so a short pause lets both match.
            Thread.Sleep(50);
            return pinger;
        }

        [Fact]
        public void PingGivesTheRoundTripOrAnError()
        {
            // A loopback reply under the 1000 ms timeout must read "N ms", with N from 0 to 999.
            Pinger pinger = Ping("127.0.0.1");
            Assert.Matches(new Regex(@"^\d+ ms$"), pinger.GetAnswer());
            Assert.InRange(pinger.GetNumericAnswer(), 0, 999);

            // A name under .invalid never resolves, so the result is the error text with 5000 as
            // its number.
            pinger = Ping("no-such-host.invalid");
            Assert.Equal("ERR!", pinger.GetAnswer());
            Assert.Equal(5000, pinger.GetNumericAnswer());
        }
    }
}
