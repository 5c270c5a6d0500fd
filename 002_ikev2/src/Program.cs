/*
 * Either opens a tunnel through ipsec and stays running until it drops, or removes a named
 * adapter. Given four arguments it connects, polls every second until the adapter has no
 * connection, and returns the exit code set by the last state change. Given one argument it only
 * removes that adapter.
 */
using System;
using System.Threading.Tasks;
using ConnectivityCore.Tunnel;
using RAS;

namespace ikev2
{
    class Program
    {
        static readonly IPSec ipsec = new IPSec();

        /// <summary>
        /// Completed by the polling callback; awaiting it keeps Main alive while the tunnel is up.
        /// </summary>
        static readonly TaskCompletionSource disconnected = new TaskCompletionSource();

        static int exitCode = 0;

        private static string adapter;
 
        static async Task<int> Main(string[] args)
        {

            if (args.Length == 4)
            {
                string gateway = args[0];
                string username = args[1];
                string password = args[2];
                adapter = args[3];

                ipsec.ConnectionStateChanged += IpsecConnectionStateChanged;
                await ipsec.Connect(gateway, username, password, adapter).ConfigureAwait(false);

                // Ticks at once and then every 1000 ms; the using disposes it after the
                // disconnect, stopping the polling.
                using var timer = new System.Threading.Timer(CheckConnection, null, 0, 1000);
                await disconnected.Task.ConfigureAwait(false);
            }
            else if (args.Length == 1)
            {
                ipsec.RemoveAdapter(args[0]);
                System.Console.WriteLine("Disconnected");
            }
            else
            {
                System.Console.WriteLine("Missing parameters");
            }

            return exitCode;
        }

        static void CheckConnection(object state)
        {
            if (!ipsec.IpSecConnectionExists(adapter))
            {
                System.Console.WriteLine("Disconnected");
                // TrySetResult tolerates later ticks that again find no connection.
                disconnected.TrySetResult();
            }
        }

        static void IpsecConnectionStateChanged(object sender, ConnectionStateChangedEventArgs e)
        {

            if (e.ConnectionState == ConnectionState.Connected)
            {
                exitCode = 0;
            }
            else
            { 
                // Any state but Connected gives exit code 666, unless a later Connected event
                // resets it to 0.
                exitCode = 666;
            }

            System.Console.WriteLine($"{e.ConnectionState}");
        }
    }
}
