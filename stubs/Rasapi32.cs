// Stand-in for the Windows remote access service (rasapi32), which this machine lacks and no
// package serves. It holds only the calls that RAS.IPSec makes. The phonebook entries and the
// active connections are files in one folder (environment variable RAS_PHONEBOOK, else
// "ras-phonebook" under the temp directory), so a connection made by one run is seen and removed
// by the next, as on Windows. No tunnel is set up.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;

namespace RAS
{
    internal static class Rasapi32
    {
        public const int Success = 0;
        public const int ErrorCannotFindPhonebookEntry = 623;
        public const int ErrorAuthenticationFailure = 691;
        public const int ErrorServerNameNotResolved = 868;

        private const string EntryExtension = ".entry";
        private const string ConnectionExtension = ".connection";

        private static string Folder
        {
            get
            {
                var folder = Environment.GetEnvironmentVariable("RAS_PHONEBOOK");
                if (string.IsNullOrEmpty(folder))
                {
                    folder = Path.Combine(Path.GetTempPath(), "ras-phonebook");
                }
                Directory.CreateDirectory(folder);
                return folder;
            }
        }

        private static string EntryPath(string entryName) => Path.Combine(Folder, entryName + EntryExtension);

        private static string ConnectionPath(string entryName) => Path.Combine(Folder, entryName + ConnectionExtension);

        public static void SetEntryProperties(string entryName, string deviceType, string vpnStrategy, string server)
        {
            File.WriteAllLines(EntryPath(entryName), new[] { deviceType, vpnStrategy, server });
        }

        /// <summary>
        /// Returns Success and records the connection, or the error that stops the dial.
        /// </summary>
        public static int Dial(string entryName, string userName, string password)
        {
            var entry = EntryPath(entryName);
            if (!File.Exists(entry))
            {
                return ErrorCannotFindPhonebookEntry;
            }
            if (string.IsNullOrEmpty(userName) || string.IsNullOrEmpty(password))
            {
                return ErrorAuthenticationFailure;
            }
            try
            {
                Dns.GetHostAddresses(File.ReadAllLines(entry)[2]);
            }
            catch (SocketException)
            {
                return ErrorServerNameNotResolved;
            }
            File.WriteAllText(ConnectionPath(entryName), userName);
            return Success;
        }

        public static IEnumerable<string> EnumConnections()
        {
            return Directory.GetFiles(Folder, "*" + ConnectionExtension).Select(Path.GetFileNameWithoutExtension);
        }

        public static void HangUp(string entryName)
        {
            File.Delete(ConnectionPath(entryName));
        }

        public static void DeleteEntry(string entryName)
        {
            File.Delete(EntryPath(entryName));
        }
    }
}
