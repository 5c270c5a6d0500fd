/*
 * Wraps the remote access calls for one adapter name. Connect writes the phonebook entry, dials
 * and reports each state through an event. RemoveAdapter and IpSecConnectionExists act on the list
 * of active connections by that name.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using ConnectivityCore.Tunnel;

namespace RAS
{
    /// <summary>
    /// Sets up, dials and removes an IKEv2 VPN connection through the remote access service; the
    /// phonebook entry and the connection are named after the adapter.
    /// </summary>
    public class IPSec
    {
        private const string VpnDeviceType = "vpn";
        private const string IKEv2Strategy = "IKEv2";

        public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;

        public Task Connect(string gateway, string username, string password, string adapter)
        {
            // Runs on a thread pool thread, so ConnectionStateChanged handlers are called there.
            // If writing the entry throws, the task faults before Connecting is raised.
            return Task.Run(() =>
            {
                Rasapi32.SetEntryProperties(adapter, VpnDeviceType, IKEv2Strategy, gateway);
                OnConnectionStateChanged(ConnectionState.Connecting);
                var result = Rasapi32.Dial(adapter, username, password);
                // Any code other than Success, such as a failed login, is reported as
                // Disconnected.
                OnConnectionStateChanged(result == Rasapi32.Success ? ConnectionState.Connected : ConnectionState.Disconnected);
            });
        }

        public void RemoveAdapter(string adapter)
        {
            // Hangs up only a listed connection, but the entry is deleted either way.
            if (IpSecConnectionExists(adapter))
            {
                Rasapi32.HangUp(adapter);
            }
            Rasapi32.DeleteEntry(adapter);
        }

        public bool IpSecConnectionExists(string adapter)
        {
            return Rasapi32.EnumConnections().Contains(adapter);
        }

        private void OnConnectionStateChanged(ConnectionState connectionState)
        {
            ConnectionStateChanged?.Invoke(this, new ConnectionStateChangedEventArgs(connectionState));
        }
    }
}
