/*
 * Checks whether a TCP port can be bound by briefly starting and stopping a listener on it. Any
 * exception, such as the port already being in use, reports the port as unavailable.
 */
using System.Net.Sockets;
using Belvelio.Installer.ApplicationHelpers;

namespace EntInstallation
{
    public class NetworkManager
    {
        public static bool IsPortAvailale(int port)
        {
            bool isAvailable = true;

            try
            {
                TcpListener tcpListener = new System.Net.Sockets.TcpListener(port);
                tcpListener.Start();
                tcpListener.Stop();
            }
            catch
            {
                isAvailable = false;
            }

            return isAvailable;
        }
    }
}
