/*
 * Supplies every user-interface string as a property that only the constructor assigns, because
 * each setter is private. English text is assigned first for the messages, dialog and
 * initialization strings. When the argument is exactly "russian", a second block overwrites those
 * and also sets the labels, tab names and monitoring captions, so every property then has a value.
 * For any other argument, the properties missing from the English block, such as the tab names and
 * check-box labels, stay null.
 */
namespace WatchDogUtility
{
    public class Language
    {   
        /// <summary>
        /// Settings and tab labels; none of the properties from here through devicestatus gets an
        /// English value.
        /// </summary>
        public string resetpcafter { get; private set; }
        public string shutdownpcafter { get; private set; }
        public string cpucheck { get; private set; }
        public string gpucheck { get; private set; }
        public string coolcheck { get; private set; }
        public string crashcheck { get; private set; }
        public string settingstab { get; private set; }
        public string cputab { get; private set; }
        public string gputab { get; private set; }
        public string abouttab { get; private set; }
        public string devicestatus { get; private set; }
        /// <summary>
        /// These two status words do have English defaults.
        /// </summary>
        public string connected { get; private set; }
        public string disconnected { get; private set; }
        /// <summary>
        /// maxtempcpu, firmwareupdate, cpuname, gpuname, temp, fanspeed and load are set only in
        /// the Russian block.
        /// </summary>
        public string maxtempcpu { get; private set; }
        public string firmwareupdate { get; private set; }
        public string cpuname { get; private set; }
        public string gpuname { get; private set; }
        public string temp { get; private set; }
        public string fanspeed { get; private set; }
        public string load { get; private set; }
        /// <summary>
        /// From here through updatemessage, every property has both an English and a Russian value.
        /// </summary>
        public string bootconfirm { get; private set; }
        public string boottitle { get; private set; }
        public string error { get; private set; }
        public string message { get; private set; }
        public string canttoboot { get; private set; }
        public string opendialogtitle { get; private set; }
        /// <summary>
        /// Holds an OpenFileDialog filter string: description and pattern pairs separated by
        /// vertical bars.
        /// </summary>
        public string opendialogfilter { get; private set; }
        public string searchmessage { get; private set; }
        public string cancelupdate { get; private set; }
        public string wasnotfound { get; private set; }
        public string cancelupdatetitle { get; private set; }
        public string firmwarenotselect { get; private set; }
        public string firmwarecorrupt { get; private set; }
        public string erasefailed { get; private set; }
        public string updatefailed { get; private set; }
        public string updatesuccess { get; private set; }
        public string rebootdevice { get; private set; }
        public string updateerror { get; private set; }
        public string cantstartprogram { get; private set; }
        public string updatemessage { get; private set; }

        /// <summary>
        /// Initialization strings; all but aveloadgpu and resetifonlylowping have an English value.
        /// </summary>
        public string initfirst { get; private set; }
        public string initreject { get; private set; }
        public string initfailed { get; private set; }
        public string initcomplete { get; private set; }
        public string driverupdate { get; private set; }
        public string aveloadgpu { get; private set; }
        public string currentfirmwarever { get; private set; }
        public string resetifonlylowping { get; private set; }

        /// <summary>
        /// Captions for the extra tab and the test actions; they are set only when the language is
        /// Russian.
        /// </summary>
        public string connectiontab { get; private set; }
        public string pingenable { get; private set; }
        public string resourcenameip { get; private set; }
        public string testreset { get; private set; }
        public string testpower { get; private set; }

        //В коструктор класса передается язык, относительно которого будут формироваться данные для класса
        //Реализовано исключительно для дальнейшего масштабирования по языкам интерфейса
        public Language(string language)
        {
            // English defaults come first so that the Russian block below can overwrite them;
            // reversing the order would leave English text in place for Russian users.
            this.connected = "connected";
            this.disconnected = "disconnected";
            // Each \n splits the message into separate lines when the text is shown.
            this.bootconfirm = "You're transferring the Device to bootmode.\nIn the event of firmware failure or a damaged file device perfomance may be lost.\nDo you wish to continue?";
            this.boottitle = "Firmware update";
            this.error = "Error";
            this.canttoboot = "Can't transferring the WatchDog to bootmode, because Device is disconnected.\nPlease connect the Device and try again.";
            this.message = "Message";
            this.opendialogtitle = "Select firmware file";
            // There are two entries, so Bootldr's FilterIndex of 2 picks the all-files pattern.
            this.opendialogfilter = "Firmware file (*.bin)|*.bin|All files (*.*)|*.*";
            this.searchmessage = "Device search and firmware upgrade will be performed.\nThis may take some time.";
            this.cancelupdate = "Firmware update has been aborted by user.";
            this.cancelupdatetitle = "Update canceled";
            this.wasnotfound = "WatchDog in bootmode was not found.\nCheck connection or reconnect the Device.";
            this.firmwarecorrupt = "The file with the firmware is not one or damaged!\nFirmware update canceled.";
            this.firmwarenotselect = "The file with the firmware is not selected!\nFirmware update canceled.";
            this.erasefailed = "Failed to erase! Possibly, the MCU is corrupted.";
            this.updatefailed = "Failed to update! Possibly, the MCU is corrupted.";
            this.updatesuccess = "Firmware update is successfully completed.";
            this.rebootdevice = "WatchDog is connected in bootmode.\nIt means tha the previous update was not completed correctly.\nRepeat firmware update?";
            this.updateerror = "Update error";
            this.cantstartprogram = "Program can't be started, because the Device has not firmware.";
            this.updatemessage = "Device firmware update will be performed.\nThis may take some time.";

            // The escaped quotes put the button name in quotation marks inside the message.
            this.initfirst = "When program started first time, Device must be initialized. Make sure the device is connected to the PC, then click \"ОК\" button. If you click \"Cancel\", program will be closed.";
            this.initreject = "You clicked the \"Cancel\". Program is completed.";
            this.initfailed = "Initialization is failed. Possibly, device is corrupted or not connect to PC. Check connection and restart the Program.";
            this.initcomplete = "Initialization has been successfully completed! It is recommended  to restart the PC for stability working.";
            this.driverupdate = "Could not connect to the Device. It is possible that the installation of the drivers was not performed correctly. Reconnect the WatchDog and try again.";
            // Ends with a colon and a space so that a value can be concatenated directly after it.
            this.currentfirmwarever = "Current firmware version: ";

            //Переводы на русский язык
            if (language == "russian")
            {
                // resetpcafter through devicestatus receive their only value here.
                this.resetpcafter = "Сброс ПК через";
                this.shutdownpcafter = "Выкл. ПК через";
                this.cpucheck = "Выкл. ПК если темп. CPU более";
                this.gpucheck = "Выкл. ПК если темп. GPU более";
                this.coolcheck = "Вкл. ПК после охлаждения через";
                this.crashcheck = "Сброс в случае сбоя GPU";
                this.settingstab = "Настройки";
                this.cputab = "Мониторинг CPU";
                this.gputab = "Мониторинг GPU";
                this.abouttab = "О программе";
                this.devicestatus = "Статус устройства:";
                // These overwrite the English status words set above.
                this.connected = "подключено";
                this.disconnected = "отключено";
                // maxtempcpu through load likewise receive their only value here.
                this.maxtempcpu = "Макс. т-ра CPU:";
                this.firmwareupdate = "Обновление прошивки";
                this.cpuname = "Модель CPU";
                this.gpuname = "Модель GPU";
                this.temp = "Темп-ра";
                this.fanspeed = "Кулер";
                this.load = "Нагрузка";
                this.bootconfirm = "Вы переводите устройство в режим обновления прошивки.\nВ случае сбоя при прошивке или поврежденного файла работоспособность устройства может быть потеряна.\nПродолжить?";
                this.boottitle = "Обновление прошивки";
                this.error = "Ошибка";
                this.message = "Сообщение";
                this.canttoboot = "Невозможно перевести WatchDog в boot-режим, поскольку устройство отключено от ПК.\nПодключите устройство и повторите попытку.";
                this.opendialogtitle = "Выберите файл с прошивкой";
                // Same two-entry layout as the English filter, so the filter index used by Bootldr
                // picks the all-files entry in both languages.
                this.opendialogfilter = "Файл прошивки (*.bin)|*.bin|Все файлы (*.*)|*.*";
                this.searchmessage = "Будет выполнен поиск устройства и обновление прошивки.\nЭто может занять некоторое время.";
                this.cancelupdate = "Обновление прошивки было прервано пользователем.";
                this.cancelupdatetitle = "Обновление отменено";
                this.wasnotfound = "WatchDog в boot-режиме не обнаружен.\nПроверьте контакты либо переподключите устройство.";
                this.firmwarecorrupt = "Файл с прошивкой не является таковым либо поврежден!\nПерепрошивка отменена.";
                this.firmwarenotselect = "Файл с прошивкой не был выбран!\nПерепрошивка отменена.";
                this.erasefailed = "Не удалось выполнить стирание!\nВозможно, микропроцессор поврежден.";
                this.updatefailed = "Не удалось прошить устройство!\nВозможно, микропроцессор поврежден.";
                this.updatesuccess = "Обновление прошивки успешно завершено.";
                this.rebootdevice = "WatchDog подключен в boot-режиме.\nЭто означает, что предыдущее обновление было завершено некорректно.\nПовторить обновление прошивки?";
                this.updateerror = "Ошибка обновления";
                this.cantstartprogram = "Программа не может быть запущена, так как в устройстве отсутствует прошивка";
                this.updatemessage = "Будет выполнено обновление прошивки.\nЭто может занять некоторое время";

                // These five initialization messages replace their English counterparts one for
                // one.
                this.initfirst = "При первом запуске программы требуется осуществить инициализацию устройства. Убедитесь, что устройство подключено к ПК, после чего нажмите \"ОК\". В случае отмены первой настройки работа программы будет завершена.";
                this.initreject = "Вы отказались от инициализации устройства. Работа программы завершена.";
                this.initfailed = "Не удалось инициализировать устройство. Возможно, устройство повреждено или не подключено к ПК. Проверьте подключение и перезапустите ПО.";
                this.initcomplete = "Инициализация устройства успешно завершена! Для стабильной работы программы рекомендуется перезагрузить ПК.";
                this.driverupdate = "Не удалось подключиться к Устройству. Возможно, установка драйверов выполнена некорректно. Переподключите WatchDog и попробуйте еще раз";
                // The only assignment of aveloadgpu; every other language leaves it null.
                this.aveloadgpu = "если ср. загр. GPU <";

                this.currentfirmwarever = "Текущая версия прошивки: ";

                // These six assignments fill the ping option and test captions, none of which has
                // an English value.
                this.resetifonlylowping = "Только при низком пинге";
                this.connectiontab = "Прочие";
                this.pingenable = "Включить пинг";
                this.resourcenameip = "Имя или IP ресурса:";
                this.testreset = "Проверка сброса";
                this.testpower = "Проверка вкл/выкл";

            }
        }
    }
}
