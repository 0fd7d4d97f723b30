// Replacement for the maker's Foundry.Common library: one running instance per Guid, later starts hand their arguments over.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Foundry.Common
{
    /// <summary>
    /// The first instance binds a TCP listener on 127.0.0.1 at a port derived from the Guid, user
    /// and display (Mono's named Mutex is not shared between processes); a later instance, which
    /// cannot bind it, connects and sends its arguments.
    /// </summary>
    public class SingleInstanceManager : IDisposable
    {
        private const int ReceiveTimeout = 3000;

        private readonly int _port;
        private TcpListener _listener;

        public SingleInstanceManager(Guid id)
        {
            // A port in the dynamic range 49152-65535, the same for every process of this Guid in
            // this session (user and X display), as a session-local mutex would be on Windows.
            var key = id + "|" + Environment.UserName + "|" + Environment.GetEnvironmentVariable("DISPLAY");
            using (var md5 = MD5.Create())
            {
                _port = 49152 + (int)(BitConverter.ToUInt32(md5.ComputeHash(Encoding.UTF8.GetBytes(key)), 0) % 16384);
            }

            try
            {
                _listener = new TcpListener(IPAddress.Loopback, _port);
                _listener.Start();
                IsFirstInstance = true;
            }
            catch (SocketException)
            {
                _listener = null;
            }
        }

        public event EventHandler<ArgumentsReceivedEventArgs> ArgumentsReceived;

        public bool IsFirstInstance { get; private set; }

        /// <summary>
        /// Accepts the arguments of later instances on a background thread; ArgumentsReceived is
        /// raised on that thread.
        /// </summary>
        public void ListenForArgumentsFromSuccessiveInstances()
        {
            if (_listener == null)
            {
                throw new InvalidOperationException("Only the first instance can listen.");
            }

            var thread = new Thread(Listen) { IsBackground = true, Name = "SingleInstanceManager" };
            thread.Start();
        }

        public void PassArgumentsToFirstInstance(string[] args)
        {
            args = args ?? new string[0];

            using (var client = new TcpClient())
            {
                // On loopback the connection is accepted or refused at once.
                client.Connect(IPAddress.Loopback, _port);

                using (var writer = new BinaryWriter(client.GetStream(), Encoding.UTF8))
                {
                    writer.Write(args.Length);
                    foreach (var arg in args)
                    {
                        writer.Write(arg ?? string.Empty);
                    }
                }
            }
        }

        private void Listen()
        {
            var listener = _listener;

            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    // The listener was stopped by Dispose.
                    return;
                }

                string[] args;
                try
                {
                    using (client)
                    using (var reader = new BinaryReader(client.GetStream(), Encoding.UTF8))
                    {
                        client.ReceiveTimeout = ReceiveTimeout;
                        args = new string[reader.ReadInt32()];
                        for (int i = 0; i < args.Length; i++)
                        {
                            args[i] = reader.ReadString();
                        }
                    }
                }
                catch (Exception)
                {
                    // A broken hand-over is dropped; the running instance goes on.
                    continue;
                }

                var handler = ArgumentsReceived;
                if (handler != null)
                {
                    handler(this, new ArgumentsReceivedEventArgs(args));
                }
            }
        }

        public void Dispose()
        {
            if (_listener != null)
            {
                _listener.Stop();
                _listener = null;
            }
        }
    }

    public class ArgumentsReceivedEventArgs : EventArgs
    {
        public ArgumentsReceivedEventArgs(string[] args)
        {
            Args = args;
        }

        public string[] Args { get; private set; }
    }
}
