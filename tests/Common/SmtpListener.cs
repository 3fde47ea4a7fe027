/*
 * Runs a minimal SMTP server for tests on a loopback port the OS picks. The constructor starts
 * listening and a background thread that serves one client at a time, answers each command with a
 * fixed reply and stores the text between DATA and the lone "." line in Messages. Tests pass Port
 * to a mail sender and dispose the listener to stop it, which makes the blocking accept throw and
 * ends the thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Tests.Common
{
    /// <summary>
    /// A tiny SMTP listener on 127.0.0.1 for tests: accepts every message and keeps its DATA text.
    /// </summary>
    public sealed class SmtpListener : IDisposable
    {
        /// <summary>
        /// Port 0 asks the OS for any free port; the Port property reads the real one back once
        /// Start has run.
        /// </summary>
        private readonly TcpListener _listener = new TcpListener(IPAddress.Loopback, 0);
        private readonly Thread _thread;

        public SmtpListener()
        {
            _listener.Start();
            _thread = new Thread(Serve) { IsBackground = true };
            _thread.Start();
        }

        public int Port => ((IPEndPoint)_listener.LocalEndpoint).Port;

        /// <summary>The DATA part of each message received.</summary>
        public List<string> Messages { get; } = new List<string>();

        private void Serve()
        {
            try
            {
                while (true)
                {
                    using (var client = _listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    using (var reader = new StreamReader(stream))
                    using (var writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" })
                    {
                        writer.WriteLine("220 localhost");
                        string line;
                        // Commands are read until the client closes or sends QUIT and are matched
                        // by prefix in any case; anything else, such as MAIL or RCPT, simply gets
                        // 250.
                        while ((line = reader.ReadLine()) != null)
                        {
                            var command = line.ToUpperInvariant();
                            if (command.StartsWith("DATA"))
                            {
                                writer.WriteLine("354 go ahead");
                                var data = new System.Text.StringBuilder();
                                while ((line = reader.ReadLine()) != null && line != ".") data.AppendLine(line);
                                // Locked on the list itself, since this runs on the serving thread
                                // while the test reads Messages from its own.
                                lock (Messages) Messages.Add(data.ToString());
                                writer.WriteLine("250 OK");
                            }
                            else if (command.StartsWith("QUIT")) { writer.WriteLine("221 bye"); break; }
                            else if (command.StartsWith("EHLO")) writer.WriteLine("250 localhost");
                            else writer.WriteLine("250 OK");
                        }
                    }
                }
            }
            catch (Exception)
            {
                // The listener was stopped.
            }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }
}
