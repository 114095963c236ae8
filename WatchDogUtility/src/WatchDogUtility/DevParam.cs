/*
 * Plain holder for three integer readings: rpm, load and temperature.
 */
namespace WatchDogUtility
{
    public class DevParam
    {
        public int Rpm { get; set; }
        public int Load { get; set; }
        public int Temp { get; set; }
    }
}
