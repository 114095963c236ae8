/*
 * Holds shared status codes returned by Bootldr and Initial, command byte arrays for device
 * reports and bootloader frames, and a helper that compares a byte buffer with a string.
 */
namespace WatchDogGUI
{
    class Constants
    {
        //Сообщения для reports
        public static byte[] STATUS = new byte[] { (byte)'S', (byte)'T' };
        public static byte[] GETTEMP = new byte[] { (byte)'T', 0xFE };
        public static byte[] TOBOOT = new byte[] { (byte)'B', (byte)'T' };

        public static int length = 0;

        //Статусы ошибок и значения коэффициеентов
        public static int CORRECT = 0;
        /// <summary>
        /// Bootldr returns CORRECT, NOT_SELECT, CORRUPT, ERASE_FAILED and UPDATE_FAILED; InitDevice
        /// returns INIT_FAILED or INIT_COMPLETE.
        /// </summary>
        public static int NOT_SELECT = 1;
        public static int CORRUPT = 2;
        public static int ERASE_FAILED = 3;
        public static int BOOT_NOT_FOUND = 4;
        public static int UPDATE_FAILED = 5;
        public static int INIT_FAILED = 100;
        public static int INIT_COMPLETE = 101;
        public static int UNDEF = -100;

        //Максимальное и минимальное значение для отображения на прогрессбаре
        public static int MON_MAX = 5;
        public static int MON_MIN = 0;

        /// <summary>
        /// Returns true only when the lengths match and each byte equals the char code at the same
        /// index; two empty inputs compare equal.
        /// </summary>
        public static bool CheckByteAndString(byte[] buffer, string str)
        {
            if (buffer.Length != str.Length)
            {
                return false;
            }
            for (int i = 0; i < str.Length; i++)
            {
                if (buffer[i] != str[i])
                {
                    return false;
                }
            }
            return true; 
        }

        //Сообщения для bootldr
        public static byte[] ERASE = new byte[] { 0xFF, (byte)'E', (byte)'R', (byte)'S', 0xFF };
        /// <summary>
        /// BootFirmware sends ERASE before the first data packet and COMPLETE after the last; both
        /// are framed by 0xFF bytes.
        /// </summary>
        public static byte[] COMPLETE = new byte[] { 0xFF, (byte)'C', (byte)'M', (byte)'P', 0xFF };

    }
}
