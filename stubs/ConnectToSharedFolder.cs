// Stand-in for the Windows network-share logon (a connection to \\server\share held open for a using
// block). This machine has no such share: the order folders are a local folder named in App.config,
// which needs no logon, so the stand-in opens nothing and closes nothing.
using System;

namespace VALSAVIO
{
    public class ConnectToSharedFolder : IDisposable
    {
        public ConnectToSharedFolder(string networkName) { }

        public void Dispose() { }
    }
}
