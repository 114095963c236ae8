/*
 * Holds no state or behaviour; it defines only a parameterless constructor.
 */
using System.Media;

namespace WatchDogUtility
{
    class VideoAlarm
    {
        public VideoAlarm()
        {
            
        }
    }
}
