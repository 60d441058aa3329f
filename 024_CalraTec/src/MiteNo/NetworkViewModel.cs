/*
 * Tree node pairing one network info record with its server nodes; the server list starts empty
 * and cannot be replaced from outside.
 */
using System.Collections.Generic;
using LNetInfo = CalraTec.LNetInfo;

namespace MiteNo
{
    internal class NetworkViewModel
    {
        public LNetInfo Info { get; private set; }
        public List<ServerViewModel> Servers { get; private set; }

        public NetworkViewModel(LNetInfo networkInfo)
        {
            Info = networkInfo;
            Servers = new List<ServerViewModel>();
        }
    }
}
