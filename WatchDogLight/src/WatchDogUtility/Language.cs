/*
 * Holds every user-facing string of the utility as a read-only property, with all of them chosen
 * once in the constructor from a language name. The constructor first assigns English text to the
 * dialog, error, firmware-update and initialization messages. When the name is exactly "russian",
 * it overwrites each of those with Russian text. It also fills the tab captions, option labels and
 * monitoring column headers, which get a value only in that branch. Other code reads the
 * properties after construction and cannot change them.
 */
using System.Windows.Forms;

namespace WatchDogUtility
{
    public class Language
    {
        /// <summary>
        /// Every property has a private setter and is assigned only in the constructor, so an
        /// instance's text is fixed once built. Showing the other language means creating a new
        /// Language object.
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
        public string connected { get; private set; }
        public string disconnected { get; private set; }
        public string maxtempcpu { get; private set; }
        public string firmwareupdate { get; private set; }
        public string cpuname { get; private set; }
        public string gpuname { get; private set; }
        public string temp { get; private set; }
        public string fanspeed { get; private set; }
        public string load { get; private set; }
        /// <summary>
        /// The English-and-Russian messages start here. Each property from this group onward
        /// (except aveloadgpu and the ping and test labels) gets an English value before the
        /// language check.
        /// </summary>
        public string bootconfirm { get; private set; }
        public string boottitle { get; private set; }
        public string error { get; private set; }
        public string message { get; private set; }
        public string canttoboot { get; private set; }
        public string opendialogtitle { get; private set; }
        public string opendialogfilter { get; private set; }
        public string searchmessage { get; private set; }
        public string cancelupdate { get; private set; }
        public string wasnotfound { get; private set; }
        public string cancelupdatetitle { get; private set; }
        public string firmwarenotselect {get; private set;}
        public string firmwarecorrupt { get; private set; }
        public string erasefailed { get; private set; }
        public string updatefailed { get; private set; }
        public string updatesuccess { get; private set; }
        public string rebootdevice { get; private set; }
        public string updateerror { get; private set; }
        public string cantstartprogram { get; private set; }
        public string updatemessage { get; private set; }
        public string initfirst { get; private set; }
        public string initreject { get; private set; }
        public string initfailed { get; private set; }
        public string initcomplete { get; private set; }
        public string driverupdate { get; private set; }
        public string aveloadgpu { get; private set; }
        public string currentfirmwarever { get; private set; }
        public string resetifonlylowping { get; private set; }
        public string connectiontab      { get; private set; }
        public string pingenable         { get; private set; }
        public string resourcenameip      { get; private set; }
        public string testreset          { get; private set; }
        public string testpower          { get; private set; }


        /// <summary>
        /// Assigns English text first and lets the language check overwrite it, so English is the
        /// fallback for any name other than "russian", including null. The captions that have no
        /// English assignment stay null for every other name.
        /// </summary>
        public Language(string language)
        {
            connected =  "connected";
            disconnected = "disconnected";
            // Each \n starts a new line in the displayed text, so the warning, the risk and the
            // closing question appear on separate lines.
            bootconfirm =  "You're transferring the Device to bootmode.\nIn the event of firmware failure or a damaged file device perfomance may be lost.\nDo you wish to continue?";
            boottitle =  "Firmware update";
            error =  "Error";
            canttoboot =  "Can't transferring the WatchDog to bootmode, because Device is disconnected.\nPlease connect the Device and try again.";
            message =  "Message";
            opendialogtitle =  "Select firmware file";
            // Windows Forms file dialog filter syntax: description and pattern alternate,
            // separated by "|". This gives two choices, *.bin firmware files and all files. The
            // first pair is the one selected by default.
            opendialogfilter =  "Firmware file (*.bin)|*.bin|All files (*.*)|*.*";
            searchmessage = "Device search and firmware upgrade will be performed.\nThis may take some time.";
            cancelupdate =  "Firmware update has been aborted by user.";
            cancelupdatetitle =  "Update canceled";
            wasnotfound =  "WatchDog in bootmode was not found.\nCheck connection or reconnect the Device.";
            firmwarecorrupt =  "The file with the firmware is not one or damaged!\nFirmware update canceled.";
            firmwarenotselect =  "The file with the firmware is not selected!\nFirmware update canceled.";
            erasefailed =  "Failed to erase! Possibly, the MCU is corrupted.";
            updatefailed =  "Failed to update! Possibly, the MCU is corrupted.";
            updatesuccess =  "Firmware update is successfully completed.";
            rebootdevice =  "WatchDog is connected in bootmode.\nIt means tha the previous update was not completed correctly.\nRepeat firmware update?";
            updateerror =  "Update error";
            cantstartprogram =  "Program can't be started, because the Device has not firmware.";
            updatemessage =  "Device firmware update will be performed.\nThis may take some time.";
            // The backslash-escaped quotes keep the button names quoted inside the literal;
            // removing the escapes would end the string early.
            initfirst =  "When program started first time, Device must be initialized. Make sure the device is connected to the PC, then click \"ОК\" button. If you click \"Cancel\", program will be closed.";
            initreject =  "You clicked the \"Cancel\". Program is completed.";
            initfailed =  "Initialization is failed. Possibly, device is corrupted or not connect to PC. Check connection and restart the Program.";
            initcomplete =  "Initialization has been successfully completed! It is recommended  to restart the PC for stability working.";
            driverupdate =  "Could not connect to the Device. It is possible that the installation of the drivers was not performed correctly. Reconnect the WatchDog and try again.";
            // Ends with a colon and a space so that text concatenated after it, such as a version
            // number, reads as one line.
            currentfirmwarever = "Current firmware version: ";
            // Ordinal, case-sensitive comparison. "Russian", "ru" or null all fail it and leave
            // the English text in place.
            if (language == "russian")
            {
                // These tab, option and column captions have no English counterpart. With any
                // language other than "russian" they remain null, so code that displays them gets
                // no text.
                resetpcafter = "Сброс ПК через";
                shutdownpcafter = "Выкл. ПК через";
                cpucheck = "Выкл. ПК если темп. CPU более";
                gpucheck = "Выкл. ПК если темп. GPU более";
                coolcheck = "Вкл. ПК после охлаждения через";
                crashcheck = "Сброс в случае сбоя GPU";
                settingstab = "Настройки";
                cputab = "Мониторинг CPU";
                gputab = "Мониторинг GPU";
                abouttab = "О программе";
                devicestatus = "Статус устройства:";
                // Reassigns the connection states set in English above. Every English string is
                // overwritten in this branch, so no English text survives when Russian is chosen.
                connected = "подключено";
                disconnected = "отключено";
                maxtempcpu = "Макс. т-ра CPU:";
                firmwareupdate = "Обновление прошивки";
                cpuname = "Модель CPU";
                gpuname = "Модель GPU";
                temp = "Темп-ра";
                fanspeed = "Кулер";
                load = "Нагрузка";
                bootconfirm =  "Вы переводите устройство в режим обновления прошивки.\nВ случае сбоя при прошивке или поврежденного файла работоспособность устройства может быть потеряна.\nПродолжить?";
                boottitle =  "Обновление прошивки";
                error =  "Ошибка";
                message =  "Сообщение";
                canttoboot =  "Невозможно перевести WatchDog в boot-режим, поскольку устройство отключено от ПК.\nПодключите устройство и повторите попытку.";
                opendialogtitle =  "Выберите файл с прошивкой";
                // Same two-pair filter layout as the English one. Only the descriptions are
                // translated, while the *.bin and *.* patterns stay identical so the dialog offers
                // the same files in both languages.
                opendialogfilter =  "Файл прошивки (*.bin)|*.bin|Все файлы (*.*)|*.*";
                searchmessage =        "Будет выполнен поиск устройства и обновление прошивки.\nЭто может занять некоторое время.";
                cancelupdate =  "Обновление прошивки было прервано пользователем.";
                cancelupdatetitle =  "Обновление отменено";
                wasnotfound =  "WatchDog в boot-режиме не обнаружен.\nПроверьте контакты либо переподключите устройство.";
                firmwarecorrupt =  "Файл с прошивкой не является таковым либо поврежден!\nПерепрошивка отменена.";
                firmwarenotselect =  "Файл с прошивкой не был выбран!\nПерепрошивка отменена.";
                erasefailed =  "Не удалось выполнить стирание!\nВозможно, микропроцессор поврежден.";
                updatefailed =  "Не удалось прошить устройство!\nВозможно, микропроцессор поврежден.";
                updatesuccess =  "Обновление прошивки успешно завершено.";
                rebootdevice =  "WatchDog подключен в boot-режиме.\nЭто означает, что предыдущее обновление было завершено некорректно.\nПовторить обновление прошивки?";
                updateerror =  "Ошибка обновления";
                cantstartprogram =  "Программа не может быть запущена, так как в устройстве отсутствует прошивка";
                updatemessage =  "Будет выполнено обновление прошивки.\nЭто может занять некоторое время";
                initfirst =  "При первом запуске программы требуется осуществить инициализацию устройства. Убедитесь, что устройство подключено к ПК, после чего нажмите \"ОК\". В случае отмены первой настройки работа программы будет завершена.";
                initreject =  "Вы отказались от инициализации устройства. Работа программы завершена.";
                initfailed =  "Не удалось инициализировать устройство. Возможно, устройство повреждено или не подключено к ПК. Проверьте подключение и перезапустите ПО.";
                initcomplete =  "Инициализация устройства успешно завершена! Для стабильной работы программы рекомендуется перезагрузить ПК.";
                driverupdate =  "Не удалось подключиться к Устройству. Возможно, установка драйверов выполнена некорректно. Переподключите WatchDog и попробуйте еще раз";
                // The label ends with "<" so that a threshold value can follow it.
                aveloadgpu = "если ср. загр. GPU <";
                currentfirmwarever = "Текущая версия прошивки: ";
                // The ping and test labels below, like aveloadgpu, are assigned only here and so
                // are null for every other language name.
                resetifonlylowping =  "Только при низком пинге";
                connectiontab      =  "Прочие";
                pingenable         =  "Включить пинг";
                resourcenameip     =  "Имя или IP ресурса:";
                testreset          =  "Проверка сброса";
                testpower          =  "Проверка вкл/выкл";
            }
        }
    }
}
