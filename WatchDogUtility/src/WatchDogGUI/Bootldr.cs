/*
 * Updates device firmware over USB through three steps. MakePreparing lets the user pick a file,
 * checks its header and checksum, and keeps the payload. ReadyToBoot or ConnectWithExist sets the
 * device handle. BootFirmware then erases the device, streams the payload in acknowledged packets
 * and sends a completion frame. The payload and the handle live in two fields shared between these
 * calls, so BootFirmware needs both set first; each public method with a result returns it as a
 * Constants status code or a bool.
 */
using System.Windows.Forms;
using System.IO;
using LibUsbDotNet;
using LibUsbDotNet.Main;

namespace WatchDogGUI
{
    public class Bootldr
    {
        /// <summary>
        /// Device handle used by BootFirmware; ReadyToBoot leaves it null when no matching device
        /// is found.
        /// </summary>
        private UsbDevice _boot;
        /// <summary>
        /// Payload with the 8-byte header stripped, filled by MakePreparing and streamed by
        /// BootFirmware.
        /// </summary>
        private byte[] _firmware;

        public Bootldr(){

        }

        //Выбор файла с прошивкой и его проверка на корректность
        public int MakePreparing(string title, string filter)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Multiselect = false;
            fileDialog.Title = title;
            fileDialog.InitialDirectory = "../";
            fileDialog.Filter = filter;
            // FilterIndex is 1-based; with the two-entry filter strings from Language, 2 selects
            // the all-files entry.
            fileDialog.FilterIndex = 2;
            fileDialog.RestoreDirectory = true;
            int length;
            BinaryReader reader;
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                byte[] content = File.ReadAllBytes(fileDialog.FileName);
                length = content.Length;
                reader = new BinaryReader(new MemoryStream(content));
            }
            else
            {
                return Constants.NOT_SELECT;
            }
            // Checking the file size first also guarantees that the 8 header bytes exist before
            // ReadInt32 is called.
            if (length < 2048)
            {
                return Constants.CORRUPT;
            }
            // The header is two little-endian ints: the declared total file length, then the
            // checksum.
            int firmware_length = reader.ReadInt32();
            if (firmware_length < 2048)
            {
                return Constants.CORRUPT;
            }
            int firmware_crc = reader.ReadInt32();
            // Example: a 4096-byte file that declares 4096 yields 4088 payload bytes.
            this._firmware = reader.ReadBytes(firmware_length - 8);
            int calc_crc = 0;
            for (int i = 0; i < this._firmware.Length; i++)
                calc_crc += this._firmware[i];
            // The checksum is the byte sum times 31; payload bytes summing to 1000 must match a
            // stored 31000.
            calc_crc *= 31;
            if ((firmware_length == length) && (firmware_crc == calc_crc))
            {
                return Constants.CORRECT;
            }
            else return Constants.CORRUPT;
        }

        //Проверка подключения устройства в boot-режиме
        public bool ReadyToBoot()
        {
            UsbDeviceFinder finder = new UsbDeviceFinder(0x11D7, 0xB001);
            this._boot = UsbDevice.OpenUsbDevice(finder);
            if (this._boot == null)
            {
                return false;
            }
            return true;
        }

        //Пометка устройства, подключенного в boot-режиме, для дальнейшей работы
        public void ConnectWithExist(UsbDevice device)
        {
            this._boot = device;
        }

        //Выполнение обновления прошивки
        public int BootFirmware()
        {
            IUsbDevice devInterface = this._boot as IUsbDevice;
            devInterface.SetConfiguration(1);
            devInterface.ClaimInterface(0);
            int transfer_bytes;
            byte[] answer = new byte[3];
            UsbEndpointWriter epWriter = this._boot.OpenEndpointWriter(WriteEndpointID.Ep01);
            UsbEndpointReader epReader = this._boot.OpenEndpointReader(ReadEndpointID.Ep01);
            //Выполняется стирание
            epWriter.Write(Constants.ERASE, 0, Constants.ERASE.Length, 200, out transfer_bytes);
            epReader.Read(answer, 0, 3, 1000, out transfer_bytes);
            // Reply byte 0 is not checked; only bytes 1 and 2 must read E and C.
            if (answer[1] != 'E' || answer[2] != 'C')
                return Constants.ERASE_FAILED;
            int count = 0;
            int pSize = 32;
            //Непосредственно обновление прошивки
            while (count < this._firmware.Length)
            {
                // Sends 32-byte packets; the last one holds what is left of the payload.
                epWriter.Write(this._firmware, count, System.Math.Min(pSize, this._firmware.Length - count), 200, out transfer_bytes);
                epReader.Read(answer, 0, 3, 1000, out transfer_bytes);
                // An empty reply aborts; a reply other than OK leaves count unchanged, so the same
                // chunk is sent again.
                if (transfer_bytes == 0)
                    return Constants.UPDATE_FAILED;
                if (answer[1] == 'O' && answer[2] == 'K')
                    count += pSize;
            }
            //Завершение обновление
            epWriter.Write(Constants.COMPLETE, 0, Constants.COMPLETE.Length, 200, out transfer_bytes);
            return Constants.CORRECT;
        }
    }
}
