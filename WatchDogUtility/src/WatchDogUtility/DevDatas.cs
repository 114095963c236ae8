/*
 * Holds a DevParam array and two integer fields set to zero.
 */
using OpenHardwareMonitor.Hardware;
using WatchDogGUI;

// HW数据处理类
namespace WatchDogUtility{
    class DevDatas{
        DevParam[] _params=null;

        int _maxTemp=0;
        int _aveLoad=0;
    }
}
