using System.Reflection;
using System.Windows.Input;

namespace Gardalor.GUI
{
    public static class SensorScreenHelper
    {
        /// <summary>
        /// Turns WPF's tablet (stylus) support off, which makes touch screens freeze windows: removes every
        /// tablet device WPF registered.
        /// </summary>
        public static void FixWpfTabletSupportProblems()
        {
            TabletDeviceCollection devices = Tablet.TabletDevices;
            if (devices.Count == 0)
            {
                return;
            }
            object stylusLogic = typeof(InputManager).InvokeMember("StylusLogic",
                BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.NonPublic, null, InputManager.Current, null);
            if (stylusLogic == null)
            {
                return;
            }
            while (devices.Count > 0)
            {
                int index = devices.Count - 1;
                stylusLogic.GetType().InvokeMember("OnTabletRemoved", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic,
                    null, stylusLogic, new object[] { (uint)index });
            }
        }
    }
}
