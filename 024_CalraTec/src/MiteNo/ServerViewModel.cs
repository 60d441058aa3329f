/*
 * Tree node pairing one server info record with its driver nodes, held in a list that starts empty
 * and is set privately.
 */
using System.Collections.Generic;
using System.Windows;
using LServerInfo = CalraTec.LServerInfo;

namespace MiteNo
{
    internal class ServerViewModel
    {
        public LServerInfo Info { get; private set; }
        public List<DriverViewModel> Drivers { get; private set; }

        public ServerViewModel(LServerInfo serverInfo)
        {
            Info = serverInfo;
            Drivers = new List<DriverViewModel>();
        }
    }
}
