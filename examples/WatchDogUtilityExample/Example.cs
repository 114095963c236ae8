// How a caller uses WatchDogUtility: firmware update, hardware readings and ping.
using System;
using System.Threading;
using OpenHardwareMonitor.GUI;
using OpenHardwareMonitor.Hardware;
using WatchDogGUI;
using WatchDogUtility;

static class Example
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length == 1 && args[0] == "firmware") Firmware();
        else if (args.Length == 1 && args[0] == "hardware") Hardware();
        else if (args.Length >= 2 && args[0] == "ping") Ping(args[1], args.Length > 2 ? int.Parse(args[2]) : 1000);
        else Console.WriteLine("usage: WatchDogUtilityExample.exe firmware | hardware | ping HOST [TIMEOUT_MS]");
    }

    static void Firmware()
    {
        Language lang = new Language(null);
        Bootldr boot = new Bootldr();
        // The result code flows on: only 0 goes on to the boot step, where a board that is not yet
        // in boot mode turns it into 4 without any write.
        int code = boot.MakePreparing(lang.opendialogtitle, lang.opendialogfilter);
        // Result codes 0 (correct) and 4 (boot mode not found), as the library's Constants has them.
        if (code == 0)
            code = boot.ReadyToBoot() ? boot.BootFirmware() : 4;
        // The array order must follow the codes, since the code indexes it directly: 1 is no file
        // chosen, 2 a file whose checksum fails, as UtilityTests checks.
        string[] messages = { lang.updatesuccess, lang.firmwarenotselect, lang.firmwarecorrupt, lang.erasefailed, lang.wasnotfound, lang.updatefailed };
        Console.WriteLine(code + ": " + messages[code]);
    }

    static void Hardware()
    {
        Computer computer = new Computer { CPUEnabled = true };
        computer.Open();
        // Each of the two passes waits a second and then refreshes every sensor through
        // UpdateVisitor, so the printed values are fresh rather than whatever Open left.
        for (int reading = 1; reading <= 2; reading++)
        {
            Thread.Sleep(1000);
            computer.Accept(new UpdateVisitor());
            foreach (IHardware hardware in computer.Hardware)
            {
                DevParam param = DevHndl.GetDevParam(hardware);
                Console.WriteLine("{0}: GetCPULoad {1}, GetDevTemp {2}, GetDevParam Temp {3} Rpm {4} Load {5}", hardware.HardwareType,
                                  DevHndl.GetCPULoad(hardware), DevHndl.GetDevTemp(hardware), param.Temp, param.Rpm, param.Load);
            }
        }
    }

    static void Ping(string host, int timeout)
    {
        Pinger pinger = new Pinger(host, timeout);
        pinger.StartPing();
        // GetAnswer reads "wait" until the reply or error arrives, so this polls every 10 ms with
        // no limit of its own.
        while (pinger.GetAnswer() == "wait")
            Thread.Sleep(10);
        // The reply handler sets the text just before the number.
        Thread.Sleep(50);
        Console.WriteLine(pinger.GetAnswer() + " / " + pinger.GetNumericAnswer());
    }
}
