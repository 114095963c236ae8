// A plain stand-in for the WatchDog USB board, which this machine lacks. Started, it is plugged in
// (reached through the LibUsbDotNet replacement's UsbBus); stopped, it is pulled out. It logs each
// packet that it receives and each answer.
// Normal mode, VID 0x11D7, PID 0x41FF: each 2-byte command gets a 2-byte answer (its echo), and
// TOBOOT "BT" makes it come back in boot mode. Boot mode, PID 0xB001: ERASE is answered with
// FF 'E' 'C', each packet of up to 32 bytes with FF 'O' 'K', and COMPLETE makes it keep the
// firmware that it received in the file firmware.bin beside its port files and come back in
// normal mode.
// Plugged in in normal mode, it creates the device's registry key with
// EnhancedPowerManagementEnabled = 1, as Windows does when the device first appears.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using LibUsbDotNet.Main;
using Microsoft.Win32;

public class Board
{
    const string DeviceKey = "SYSTEM\\CurrentControlSet\\Enum\\USB\\VID_11d7&PID_41ff\\00000000001A\\Device Parameters";

    bool _boot;
    TcpListener _listener;
    TcpClient _client;
    string _portFile;
    MemoryStream _firmware;

    /// <summary>WatchDogBoard.exe [--boot]: plugged in until the process is stopped.</summary>
    static void Main(string[] args)
    {
        new Board(args.Contains("--boot")).Plug();
        Thread.Sleep(Timeout.Infinite);
    }

    public Board(bool boot) { _boot = boot; }

    public static string FirmwareFile { get { return Path.Combine(UsbBus.Folder, "firmware.bin"); } }

    public void Plug()
    {
        if (!_boot && Registry.LocalMachine.OpenSubKey(DeviceKey) == null)
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DeviceKey))
                key.SetValue("EnhancedPowerManagementEnabled", 1);
        TcpListener listener = _listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        _portFile = UsbBus.PortFile(0x11D7, _boot ? 0xB001 : 0x41FF);
        File.WriteAllText(_portFile, ((IPEndPoint)listener.LocalEndpoint).Port.ToString());
        Console.WriteLine("board: plugged in, " + (_boot ? "boot mode, 11d7:b001" : "normal mode, 11d7:41ff"));
        new Thread(() => Serve(listener)) { IsBackground = true }.Start();
    }

    public void Unplug()
    {
        File.Delete(_portFile);
        _listener.Stop();
        if (_client != null) _client.Close();
        Console.WriteLine("board: pulled out");
    }

    void Serve(TcpListener listener)
    {
        try
        {
            while (true)
            {
                using (TcpClient client = _client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    for (byte[] packet; (packet = UsbBus.Receive(stream)) != null; )
                        Handle(stream, packet);
                }
            }
        }
        catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException) { }
    }

    void Handle(Stream stream, byte[] packet)
    {
        Console.WriteLine("board: got  " + string.Join(" ", packet));
        if (!_boot && packet.Length == 2)
        {
            Answer(stream, packet);
            if (packet[0] == 'B' && packet[1] == 'T') ComeBack(true);
        }
        else if (_boot && packet.Length == 5 && packet[1] == 'E' && packet[2] == 'R' && packet[3] == 'S')
        {
            _firmware = new MemoryStream();
            Answer(stream, new byte[] { 0xFF, (byte)'E', (byte)'C' });
        }
        else if (_boot && packet.Length == 5 && packet[1] == 'C' && packet[2] == 'M' && packet[3] == 'P' && _firmware != null)
        {
            File.WriteAllBytes(FirmwareFile, _firmware.ToArray());
            Console.WriteLine("board: kept " + _firmware.Length + " bytes of firmware in " + FirmwareFile);
            ComeBack(false);
        }
        else if (_boot && packet.Length <= 32 && _firmware != null)
        {
            _firmware.Write(packet, 0, packet.Length);
            Answer(stream, new byte[] { 0xFF, (byte)'O', (byte)'K' });
        }
    }

    void Answer(Stream stream, byte[] answer)
    {
        UsbBus.Send(stream, answer, 0, answer.Length);
        Console.WriteLine("board: sent " + string.Join(" ", answer));
    }

    /// <summary>Leaves the bus and comes back in the other mode, as the board re-enumerates.</summary>
    void ComeBack(bool boot)
    {
        Unplug();
        _boot = boot;
        Plug();
    }
}
