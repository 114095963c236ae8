using System.Windows.Forms;

// IN CONSTANS.CS ALL CONSTANS ARE CONTAINED THAT CORRESPOND TO THOSE DESCRIBED FIRMWARE.
// IT IS NECESSARY TO BE ADDED BE CAREFUL TO CHANGES!!!

namespace WatchDogGUI
{
    class Constants
    {
        // for byte array
        public static int length;
        /// <summary>
        /// Compares each byte with the character at the same index, so it only matches strings
        /// whose characters are all below 256. A length mismatch returns false at once, and an
        /// empty buffer with an empty string returns true.
        /// </summary>
        public static bool CheckByteAndString(byte[] buffer, string str)
        {
            if (buffer.Length != str.Length) return false;
            for (int i = 0; i < str.Length; i++)
                if (buffer[i] != str[i]) return false;
            return true;
        }
        // commands
        public static byte[] STATUS = { 0x53, 0x54 }; //ST
        /// <summary>
        /// The second byte, 0xFE, is not an ASCII letter, so only the first byte spells the "T" in
        /// the comment.
        /// </summary>
        public static byte[] GETTEMP = { 0x54, 0xFE }; //T
        public static byte[] TOBOOT = { 0x42, 0x54 };  //BT
        // answers
        // answer on first time using
        public static byte[] ERASE = { 0xFF, 0x45, 0x52, 0x53, 0xFF }; // FF "ERS" FF
        public static byte[] COMPLETE = { 0xFF, 0x43, 0x4D, 0x50, 0xFF };//  FF "CMP" FF
        //update status code
        // 0 update complete
        // 1 firmware file wasn't selected
        // 2 firmware file is damaged
        // 3 MCU erase failed
        // 4 Boot mode hasn't been finded in this port
        // 5 error while firmware upgrade
        public static int CORRECT = 0;
        public static int NOT_SELECT = 1;
        public static int CORRUPT = 2;
        public static int ERASE_FAILED = 3;
        public static int BOOT_NOT_FOUND = 4;
        public static int UPDATE_FAILED = 5;
        // initialization code
        // 100 initialization failed
        // 101 initialization completed
        public static int INIT_FAILED = 100;
        public static int INIT_COMPLETE = 101;
        
        /// <summary>
        /// Used as a marker for a value that has not been set. It lies outside both result code
        /// ranges.
        /// </summary>
        public static int  UNDEF = -100;
        // for Min/Max temperature
        public static int MON_MAX = 5;
        public static int MON_MIN = 0;
    }
}
