// Part of the LibUsbDotNet replacement in stubs/, shared with the WatchDog board stand-in: a
// plugged-in stand-in device listens on a loopback port that it writes to a file named by its
// VID and PID, in the folder WATCHDOG_USB (the system's temp folder/watchdog-usb by default).
// Each packet crosses as one length byte and its data.
using System;
using System.IO;

namespace LibUsbDotNet.Main
{
    static class UsbBus
    {
        public static string Folder
        {
            get { return Directory.CreateDirectory(Environment.GetEnvironmentVariable("WATCHDOG_USB") ?? Path.Combine(Path.GetTempPath(), "watchdog-usb")).FullName; }
        }

        public static string PortFile(int vid, int pid)
        {
            return Path.Combine(Folder, string.Format("{0:x4}-{1:x4}", vid, pid));
        }

        public static void Send(Stream stream, byte[] buffer, int offset, int count)
        {
            byte[] packet = new byte[count + 1];
            packet[0] = (byte)count;
            Array.Copy(buffer, offset, packet, 1, count);
            stream.Write(packet, 0, packet.Length);
        }

        /// <summary>Null when the other side has gone.</summary>
        public static byte[] Receive(Stream stream)
        {
            int count = stream.ReadByte();
            if (count < 0) return null;
            byte[] packet = new byte[count];
            for (int read = 0, n; read < count; read += n)
                if ((n = stream.Read(packet, read, count - read)) == 0) return null;
            return packet;
        }
    }
}
