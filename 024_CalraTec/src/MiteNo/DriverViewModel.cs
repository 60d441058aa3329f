/*
 * Tree node wrapping one driver info record; ChildDrivers, empty at construction, holds nested
 * driver nodes, and IsSelected is a plain flag with no change notification.
 */
using System.Collections.Generic;
using System.Windows;
using LDriverFullInfo = CalraTec.LDriverFullInfo;

namespace MiteNo
{
    internal class DriverViewModel
    {
        public LDriverFullInfo Info { get; private set; }
        public List<DriverViewModel> ChildDrivers { get; set; }
        public bool IsSelected { get; set; }

        public DriverViewModel(LDriverFullInfo driverFullInfo)
        {
            Info = driverFullInfo;
            ChildDrivers = new List<DriverViewModel>();
        }
    }
}
