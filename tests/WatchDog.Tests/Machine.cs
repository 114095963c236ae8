using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace WatchDog.Tests
{
    /// <summary>
    /// Keeps the tests off this machine's own state: LocalMachine and the USB bus move to folders of
    /// the tests, and HKCU\Software\WatchDogLight is put back as it was.
    /// </summary>
    public sealed class Machine : IDisposable
    {
        public const string SettingsKey = "Software\\WatchDogLight";
        public const string DeviceKey = "SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_11d7&PID_41ff\\00000000001A\\Device Parameters";
        public static readonly string Folder = Path.Combine(Path.GetTempPath(), "watchdog-tests-" + Process.GetCurrentProcess().Id);
        static readonly string UsbFolder = Path.Combine(Folder, "usb");
        public static readonly StringWriter BoardLog = new StringWriter();
        readonly Dictionary<string, object> _settings;

        public Machine()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Folder, "registry"));
            Environment.SetEnvironmentVariable("WATCHDOG_USB", UsbFolder);
            Console.SetOut(TextWriter.Synchronized(BoardLog));
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SettingsKey))
                _settings = key?.GetValueNames().ToDictionary(name => name, name => key.GetValue(name));
        }

        public void Dispose()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            if (_settings != null)
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SettingsKey))
                    foreach (KeyValuePair<string, object> value in _settings) key.SetValue(value.Key, value.Value);
            Directory.Delete(Folder, true);
        }

        /// <summary>Clears the stored settings, the device's key, the board's log, and the USB bus of any board that a failed test left plugged in.</summary>
        public static void Reset()
        {
            if (Directory.Exists(UsbFolder))
                Array.ForEach(Directory.GetFiles(UsbFolder), File.Delete);
            Registry.CurrentUser.DeleteSubKeyTree(SettingsKey, false);
            Registry.LocalMachine.DeleteSubKeyTree("SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_11d7&PID_41ff", false);
            BoardLog.GetStringBuilder().Clear();
        }

        /// <summary>Waits for a condition, handling the window's messages and timers meanwhile.</summary>
        public static void Until(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>Runs windows on a thread of their own, whose timers end with it.</summary>
        public static void OnOwnThread(Action action)
        {
            Exception failure = null;
            Thread thread = new Thread(() => { try { action(); } catch (Exception e) { failure = e; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null) throw new Exception(failure.Message, failure);
        }

        public static T Get<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }
    }

    [CollectionDefinition("machine")]
    public class MachineCollection : ICollectionFixture<Machine> { }
}
