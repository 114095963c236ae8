// A small replacement for OpenHardwareMonitor.Hardware, which NuGet does not serve here: only the
// members that WatchDogUtility calls, reading this machine on Linux. The CPU is the one hardware:
// its "CPU Total" load comes from /proc/stat between two updates, and its temperature and fan
// sensors from the hwmon folders in sysfs (HWMON_PATH, /sys/class/hwmon by default, and each
// folder in it), where there are any.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace OpenHardwareMonitor.Hardware
{
    /// <summary>
    /// Only CPU is a member here, while the library's HardwareType also names Mainboard, SuperIO
    /// and other kinds.
    /// </summary>
    public enum HardwareType { CPU }

    public enum SensorType { Temperature, Load, Fan }

    public interface IParameter { }

    public interface IVisitor
    {
        void VisitComputer(IComputer computer);
        void VisitHardware(IHardware hardware);
        void VisitSensor(ISensor sensor);
        void VisitParameter(IParameter parameter);
    }

    public interface IComputer
    {
        void Traverse(IVisitor visitor);
    }

    public interface IHardware
    {
        HardwareType HardwareType { get; }
        IHardware[] SubHardware { get; }
        ISensor[] Sensors { get; }
        void Update();
        void Accept(IVisitor visitor);
    }

    /// <summary>
    /// The library's ISensor also has Hardware, Identifier, Min and Max, which this stub leaves
    /// out.
    /// </summary>
    public interface ISensor
    {
        SensorType SensorType { get; }
        string Name { get; }
        float? Value { get; }
    }

    public class Computer : IComputer
    {
        public bool CPUEnabled { get; set; }
        public IHardware[] Hardware { get; private set; } = new IHardware[0];

        /// <summary>
        /// Open builds only a CPU, so hardware that the library would also find, such as the
        /// mainboard, never appears here.
        /// </summary>
        public void Open()
        {
            Hardware = CPUEnabled ? new IHardware[] { new CPU() } : new IHardware[0];
        }

        public void Accept(IVisitor visitor) { visitor.VisitComputer(this); }

        public void Traverse(IVisitor visitor)
        {
            foreach (IHardware hardware in Hardware)
                hardware.Accept(visitor);
        }
    }

    class Sensor : ISensor
    {
        /// <summary>The sysfs file that holds the reading, and what it is divided by.</summary>
        public readonly string File;
        public readonly float Divisor;

        public Sensor(SensorType type, string name, string file, float divisor)
        {
            SensorType = type;
            Name = name;
            File = file;
            Divisor = divisor;
        }

        public SensorType SensorType { get; private set; }
        public string Name { get; private set; }
        public float? Value { get; set; }
    }

    class CPU : IHardware
    {
        readonly Sensor _load = new Sensor(SensorType.Load, "CPU Total", null, 1);
        long _idle, _total;

        public CPU()
        {
            string root = Environment.GetEnvironmentVariable("HWMON_PATH") ?? "/sys/class/hwmon";
            List<Sensor> sensors = new List<Sensor> { _load };
            if (Directory.Exists(root))
            {
                foreach (string folder in new[] { root }.Concat(Directory.GetDirectories(root)))
                {
                    sensors.AddRange(Inputs(folder, "temp", SensorType.Temperature, 1000));
                    // Fan sensors are added under the CPU here; the library reports fans from the
                    // mainboard's SuperIO chip instead.
                    sensors.AddRange(Inputs(folder, "fan", SensorType.Fan, 1));
                }
            }
            Sensors = sensors.ToArray();
            ReadStat(out _idle, out _total);
        }

        static IEnumerable<Sensor> Inputs(string folder, string kind, SensorType type, float divisor)
        {
            return Directory.GetFiles(folder, kind + "*_input").OrderBy(f => f)
                .Select(f => new Sensor(type, Path.GetFileName(f).Replace("_input", ""), f, divisor));
        }

        /// <summary>The first line of /proc/stat: user, nice, system, idle, iowait, irq, softirq, steal.</summary>
        static void ReadStat(out long idle, out long total)
        {
            long[] ticks = File.ReadLines("/proc/stat").First().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Take(8).Select(long.Parse).ToArray();
            idle = ticks[3] + ticks[4];
            total = ticks.Sum();
        }

        public HardwareType HardwareType { get { return HardwareType.CPU; } }
        public IHardware[] SubHardware { get; } = new IHardware[0];
        public ISensor[] Sensors { get; private set; }

        public void Update()
        {
            long idle, total;
            ReadStat(out idle, out total);
            _load.Value = total > _total ? 100f * (1f - (float)(idle - _idle) / (total - _total)) : 0f;
            _idle = idle;
            _total = total;
            foreach (Sensor sensor in Sensors.Cast<Sensor>().Where(s => s.File != null))
            {
                try { sensor.Value = long.Parse(File.ReadAllText(sensor.File).Trim()) / sensor.Divisor; }
                catch (Exception e) when (e is IOException || e is FormatException) { sensor.Value = null; }
            }
        }

        public void Accept(IVisitor visitor) { visitor.VisitHardware(this); }
    }
}
