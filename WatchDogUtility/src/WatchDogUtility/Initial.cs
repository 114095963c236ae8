/*
 * Performs first-run setup of a USB device identified by hex vendor and product ID strings, and
 * records the result in that device's registry key. InitDevice opens the key under the
 * machine-wide USB enumeration tree, clears enhanced power management if the value exists, runs
 * the external filter installer, waits, and test-opens the device. Only after all of that succeeds
 * does it write a marker value. IsInitComplete checks for that marker, so it returns true only
 * after a complete successful InitDevice run.
 */
using System;
using Microsoft.Win32;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using WatchDogGUI;
using System.Windows.Forms;
using LibUsbDotNet.Main;
using LibUsbDotNet;

namespace WatchDogUtility
{
    public class Initial
    {
        /// <summary>
        /// Writable registry key set by IsInitComplete or InitDevice; CorrectPower and Completed
        /// require it to be non-null.
        /// </summary>
        private RegistryKey _deviceKey;
        private string _vid, _pid;

        public Initial(string vid, string pid)
        {
            this._vid = vid;
            this._pid = pid;
        }

        //Метод проверяет первая ли инициализация
        public bool IsInitComplete()
        {
            this._deviceKey = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_" + this._vid + "&PID_" + this._pid + "\\00000000001A\\Device Parameters", true);
            if(this._deviceKey == null){
                return false;
            }
            // Only the presence of the marker value matters, not its content.
            if (this._deviceKey.GetValue("IsInstalledComplete") != null) return true;
            else return false;
        }

        //Метод проверяет наличие файла реестра устройства
        private RegistryKey CheckKey()
        {
            return Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_" + this._vid + "&PID_" + this._pid + "\\00000000001A\\Device Parameters", true);
        }

        //Метод отключает параметр энергосбережения
        private void CorrectPower()
        {
            // The value is overwritten only when it already exists; it is never created here.
            if (this._deviceKey.GetValue("EnhancedPowerManagementEnabled") == null)
            {
                return;
            }
            this._deviceKey.SetValue("EnhancedPowerManagementEnabled", 0);
        }

        //Метод выполняет установку драйверов filter
        private void SetFilter()
        {
            Process setFilter = Process.Start("install-filter.exe", "install --device=USB\\Vid_" + this._vid + ".Pid_" + this._pid + ".Rev_0200");
            setFilter.WaitForExit();
            setFilter.Close();
        }

        //Метод проверяет возможность подключения к устройству
        private bool CheckConnection()
        {
            // The strings are parsed as hex without a prefix, so "0FFF" becomes 4095.
            int vid = int.Parse(this._vid, NumberStyles.HexNumber);  
            int pid = int.Parse(this._pid, NumberStyles.HexNumber);
            UsbDevice device = UsbDevice.OpenUsbDevice(new UsbDeviceFinder(vid, pid));
            if(device == null){
                return false;
            }
            // The result of Close is returned, so a device that opens but fails to close counts as
            // a failed connection.
            return device.Close();
        }

        //Метод отмечает выполнение первичных настроек в системных ключах устройства
        private void Completed()
        {
            this._deviceKey.SetValue("IsInstalledComplete", 1);
        }

        //Метод описывает алгоритм выполнения первичной инициализации устройства
        public int InitDevice()
        {
            this._deviceKey = this.CheckKey();
            if (this._deviceKey == null)
            {
                return Constants.INIT_FAILED;
            }
            this.CorrectPower();
            this.SetFilter();
            // Adds a fixed half-second gap between the installer exiting and the test open.
            Thread.Sleep(500);
            if (!this.CheckConnection())
            {
                return Constants.INIT_FAILED;
            }
            // The marker is written only after the test open succeeds, so IsInitComplete keeps
            // returning false after any failed attempt.
            this.Completed();
            return Constants.INIT_COMPLETE;
        }
    }
}
