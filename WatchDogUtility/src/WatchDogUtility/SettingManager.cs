using Microsoft.Win32;

namespace WatchDogUtility
{
    /// <summary>
    /// Reads and writes string settings under one HKCU subkey opened by SettingsOn.
    /// </summary>
    class SettingManager
    {
        private RegistryKey _key;

        public SettingManager()
        {

        }

        //Метод примения настройки взятые из ключа реестра по пути, переданному в качестве параметра
        //Если таковой отсутствует, выполняется загрузка настроек по умолчанию
        public bool SettingsOn(string path)
        {
            // Returns false when the subkey had to be created, signalling the caller to apply
            // defaults.
            this._key = Registry.CurrentUser;
            if (this._key.OpenSubKey(path) == null)
            {
                this._key.CreateSubKey(path);
                this._key = this._key.OpenSubKey(path, true);
                return false;
            }
            this._key = this._key.OpenSubKey(path, true);
            return true;
        }

        //Метод применения одного параметра, переданного в качестве параметра
        public string Load(string name)
        {
            // Throws when the value is missing, since GetValue returns null.
            return this._key.GetValue(name).ToString();
        }

        //Метод для сохранения выбранных параметров в системный ключ реестра
        public void Save(string name, object value)
        {
            // All values are stored as strings, so Load returns them as text.
            this._key.SetValue(name, value.ToString());
        }

    }
}
