/*
 * TCP listener type for the agent's command connection, adding no behavior to TcpListener.
 */
using System.Net;
using System.Net.Sockets;

namespace ImdiskAgent
{
    internal sealed class IoCommandListener : TcpListener
    {
        public IoCommandListener(IPAddress ip, int port) : base(ip, port)
        {
        }
    }
}
