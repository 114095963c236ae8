/*
 * Reads sensor values from one hardware device: its highest temperature, its formatted total CPU
 * load, or a DevParam with load, fan speed and highest temperature. Each method scans the device's
 * sensors, matching on type and, for load, on name.
 */
using System;
using WatchDogGUI;
using OpenHardwareMonitor.Hardware;

namespace WatchDogUtility{
    public static class DevHndl{
        // 获取设备温度
        public static int GetDevTemp(IHardware device)
        {
            // Starting at zero means a device with no temperature sensors, or only readings at or
            // below zero, returns 0; a null reading compares false and is passed over.
            float? maxtemp=0;
            foreach(ISensor sen in device.Sensors){
                if (sen.SensorType == SensorType.Temperature) {
                    if(sen.Value>maxtemp){
                        maxtemp = sen.Value;
                    }
                }
            }
            return (int)maxtemp;
        }

        // 获取CPU总体负载
        public static string GetCPULoad(IHardware device)
        {
            foreach (ISensor sen in device.Sensors) {
                if (sen.SensorType == SensorType.Load && sen.Name == "CPU Total") {
                    // One decimal place, e.g. 37.46 gives "37.5"; the first matching sensor wins,
                    // and an empty string means none matched.
                    return string.Format("{0:F1}",sen.Value);
                }
            }
            return "";
        }

        // 获取设备温度、风扇速度和占用率
        public static DevParam GetDevParam(IHardware device)
        {
            DevParam param = new DevParam();
            if (device == null) {
                // A null device gets -1 in all three fields instead of UNDEF.
                param.Load = param.Rpm = param.Temp = -1;
                return param;
            }

            string loadname= device.HardwareType == HardwareType.CPU ? "CPU Total": "GPU Core";
            param.Rpm = param.Temp = param.Load = Constants.UNDEF;
            try {
                foreach (ISensor sen in device.Sensors) {
                    // A sensor with no reading is skipped, so the ones after it are still read.
                    if (sen.Value == null) continue;
                    if (sen.SensorType == SensorType.Load &&
                            sen.Name == loadname) {
                        param.Load = (int)(sen.Value.Value);
                    } else if (sen.SensorType == SensorType.Fan) {
                        // With several fan sensors, the last one listed wins.
                        param.Rpm = (int)(sen.Value.Value);
                    } else if (sen.SensorType == SensorType.Temperature) {
                         if ((int)(sen.Value.Value) > param.Temp) { //列出多个温度传感器中最大的
                            param.Temp = (int)(sen.Value.Value);
                        }
                    }
                }
            } catch (Exception) {
            }
            return param;
        }
    }
}
