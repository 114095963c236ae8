/*
 * Walks a computer's hardware tree, calling Update on each visited device and then passing itself
 * into that device's sub-hardware.
 */
using OpenHardwareMonitor.Hardware;

namespace OpenHardwareMonitor.GUI {
    public class UpdateVisitor : IVisitor
    {
        public void VisitComputer(IComputer computer)
        {
            computer.Traverse(this);
        }
        public void VisitHardware(IHardware hardware)
        {
            hardware.Update();
            // A parent updates before its sub-hardware is visited.
            foreach (IHardware subHardware in hardware.SubHardware)
                subHardware.Accept(this);
        }
        public void VisitSensor(ISensor sensor) { }
        public void VisitParameter(IParameter parameter) { }
    }
}
