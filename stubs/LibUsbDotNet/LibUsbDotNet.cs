// A small replacement for LibUsbDotNet, which NuGet does not serve here: only the members that
// WatchDogLight and WatchDogUtility call. A device is a stand-in reached over loopback (UsbBus.cs):
// transfers carry real packets, a read waits up to its timeout for an answer and gives 0 bytes
// when none comes, and a transfer to a device that has been pulled out moves nothing.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LibUsbDotNet.Main;

namespace LibUsbDotNet.Main
{
    public class UsbDeviceFinder
    {
        internal readonly int Vid, Pid;

        public UsbDeviceFinder(int vid, int pid)
        {
            Vid = vid;
            Pid = pid;
        }
    }

    public enum WriteEndpointID : byte { Ep01 = 0x01 }

    public enum ReadEndpointID : byte { Ep01 = 0x81 }

    public enum ErrorCode { None, IoTimedOut, DeviceNotFound }

    public class EndpointDataEventArgs : EventArgs { }
}

namespace LibUsbDotNet
{
    public interface IUsbDevice
    {
        bool SetConfiguration(byte config);
        bool ClaimInterface(int interfaceID);
        bool ReleaseInterface(int interfaceID);
    }

    public class UsbDevice : IUsbDevice
    {
        readonly TcpClient _client;
        internal readonly NetworkStream Stream;
        internal readonly BlockingCollection<byte[]> Incoming = new BlockingCollection<byte[]>();
        internal volatile bool Attached = true;

        UsbDevice(TcpClient client)
        {
            _client = client;
            Stream = client.GetStream();
            new Thread(ReceiveLoop) { IsBackground = true }.Start();
        }

        /// <summary>Null when no such device is plugged in.</summary>
        public static UsbDevice OpenUsbDevice(UsbDeviceFinder finder)
        {
            try
            {
                int port = int.Parse(File.ReadAllText(UsbBus.PortFile(finder.Vid, finder.Pid)));
                TcpClient client = new TcpClient();
                client.Connect(IPAddress.Loopback, port);
                return new UsbDevice(client);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is FormatException)
            {
                return null;
            }
        }

        /// <summary>Nothing is held for all devices together, so there is nothing to free.</summary>
        public static void Exit() { }

        void ReceiveLoop()
        {
            try
            {
                for (byte[] packet; (packet = UsbBus.Receive(Stream)) != null; )
                    Incoming.Add(packet);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException) { }
            Attached = false;
        }

        public bool SetConfiguration(byte config) { return Attached; }
        public bool ClaimInterface(int interfaceID) { return Attached; }
        public bool ReleaseInterface(int interfaceID) { return Attached; }

        public UsbEndpointWriter OpenEndpointWriter(WriteEndpointID writeEndpointID) { return new UsbEndpointWriter(this); }
        public UsbEndpointReader OpenEndpointReader(ReadEndpointID readEndpointID) { return new UsbEndpointReader(this); }

        /// <summary>False when the device had already gone.</summary>
        public bool Close()
        {
            bool attached = Attached;
            _client.Close();
            return attached;
        }
    }

    public class UsbEndpointWriter
    {
        readonly UsbDevice _device;

        internal UsbEndpointWriter(UsbDevice device) { _device = device; }

        public ErrorCode Write(byte[] buffer, int timeout, out int transferLength)
        {
            return Write(buffer, 0, buffer.Length, timeout, out transferLength);
        }

        /// <summary>A loopback write never waits, so the timeout is not needed.</summary>
        public ErrorCode Write(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            transferLength = 0;
            try
            {
                if (!_device.Attached) return ErrorCode.DeviceNotFound;
                UsbBus.Send(_device.Stream, buffer, offset, count);
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
                return ErrorCode.DeviceNotFound;
            }
            transferLength = count;
            return ErrorCode.None;
        }

        /// <summary>Writes finish at once, so none is ever pending.</summary>
        public bool Abort() { return true; }
    }

    public class UsbEndpointReader
    {
        readonly UsbDevice _device;
        volatile bool _dataReceivedEnabled;

        internal UsbEndpointReader(UsbDevice device) { _device = device; }

        public event EventHandler<EndpointDataEventArgs> DataReceived;

        /// <summary>While true, a reading thread raises DataReceived for each answer.</summary>
        public bool DataReceivedEnabled
        {
            get { return _dataReceivedEnabled; }
            set
            {
                bool start = value && !_dataReceivedEnabled;
                _dataReceivedEnabled = value;
                if (start)
                    new Thread(DataReceivedLoop) { IsBackground = true }.Start();
            }
        }

        void DataReceivedLoop()
        {
            while (_dataReceivedEnabled)
            {
                byte[] packet;
                if (_device.Incoming.TryTake(out packet, 100))
                    DataReceived?.Invoke(this, new EndpointDataEventArgs());
            }
        }

        public ErrorCode Read(byte[] buffer, int timeout, out int transferLength)
        {
            return Read(buffer, 0, buffer.Length, timeout, out transferLength);
        }

        public ErrorCode Read(byte[] buffer, int offset, int count, int timeout, out int transferLength)
        {
            byte[] packet;
            transferLength = 0;
            if (!_device.Incoming.TryTake(out packet, timeout))
                return _device.Attached ? ErrorCode.IoTimedOut : ErrorCode.DeviceNotFound;
            transferLength = Math.Min(count, packet.Length);
            Array.Copy(packet, 0, buffer, offset, transferLength);
            return ErrorCode.None;
        }

        /// <summary>Reads are waited for by their callers, so none is left to cancel.</summary>
        public bool Abort() { return true; }
    }
}
