/*
 * Stores settings as string values under a key in the current user's registry hive, and starts the
 * light form as a single-instance application.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace WatchDogUtility
{
    class SettingManager
    {
        private RegistryKey _key;

        public SettingManager() { }
        /// <summary>
        /// Opens the key writable, creating it first when absent. It returns false only in that
        /// case, meaning the key has no stored values yet.
        /// </summary>
        public bool SettingsOn(string path)
        {
            _key = Registry.CurrentUser;
            if (_key.OpenSubKey(path) == null)
            {
                _key.CreateSubKey(path);
                _key = _key.OpenSubKey(path, true);
                return false;
            }
            _key=_key.OpenSubKey(path, true);
            return true;
        }
        /// <summary>
        /// Requires a prior SettingsOn call. A name with no stored value throws, because GetValue
        /// returns null.
        /// </summary>
        public string Load(string name) { return _key.GetValue(name).ToString(); }
        public void Save(string name, object value) { _key.SetValue(name, value.ToString()); }
    }
}

namespace WatchDogLight
{
    static class Program
    {
        /// <summary>
        /// A second launch brings the running window back, out of the tray when it is hidden there.
        /// </summary>
        [STAThread]
        static void Main()
        {
            LightForm form = new LightForm();
            SingleInstanceApplication.Run(form, (sender, e) => form.tray_clicked(sender, null));
        }
    }
}
