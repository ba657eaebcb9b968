// Stand-in for the streaming server service: answers the tool's discovery requests with the server's advert.
using System;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StreamingServer
{
    sealed class UdpResponder : IDisposable
    {
        const int RequestPort = 8263;
        const int AdvertPort = 8262;

        readonly UdpClient _udp = new UdpClient();
        readonly Func<string> _advert;
        volatile bool _disposed;

        public UdpResponder(Func<string> advert)
        {
            _advert = advert;
            _udp.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            _udp.Client.Bind(new IPEndPoint(IPAddress.Any, RequestPort));
            new Thread(Run) { IsBackground = true, Name = "UDP discovery" }.Start();
        }

        void Run()
        {
            while (!_disposed)
            {
                try
                {
                    IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
                    _udp.Receive(ref from);
                    if (!IsThisMachine(from.Address))
                        continue;
                    byte[] advert = Encoding.ASCII.GetBytes(_advert());
                    _udp.Send(advert, advert.Length, new IPEndPoint(from.Address, AdvertPort));
                }
                catch (Exception) when (!_disposed)
                {
                }
                catch (Exception)
                {
                    return;
                }
            }
        }

        static bool IsThisMachine(IPAddress address) => IPAddress.IsLoopback(address) ||
            NetworkInterface.GetAllNetworkInterfaces().Any(n => n.GetIPProperties().UnicastAddresses.Any(a => a.Address.Equals(address)));

        public void Dispose()
        {
            _disposed = true;
            _udp.Close();
        }
    }
}
