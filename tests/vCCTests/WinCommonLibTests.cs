/*
 * Exercises Wake on LAN and the RDP session form against real local sockets. The Wake on LAN tests
 * bind a UDP receiver, send a packet to its port and check the packet's layout, then check that
 * malformed MAC strings throw. The form tests either listen on a loopback TCP port or pick a port
 * with no listener, and call ConnectIt on a form shown by RunOnUiContext. PumpUntil then processes
 * window messages until the connection or the hiding has happened, and fails after ten seconds.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using prileno.WinCommonLib.Dialogs;
using prileno.WinCommonLib.Networking;
using Xunit;

namespace vCCTests
{
    /// <summary>
    /// Part 003 (WinCommonLib): Wake on LAN and the RDP session form.
    /// </summary>
    public class WinCommonLibTests
    {
        [Fact]
        public void WakeOnLan_BroadcastsTheMagicPacketOfTheMacAddress()
        {
            // CWakeOnLan parses its port as an Int16, so the receiver takes a free port below 32768.
            UdpClient receiver = null;
            int port = 20000;
            // Tries ports from 20001 upward and skips any port that is already bound, which throws
            // SocketException, until one bind succeeds.
            while (receiver == null)
            {
                try { receiver = new UdpClient(new IPEndPoint(IPAddress.Any, ++port)); }
                catch (SocketException) { }
            }
            using (receiver)
            {
                // Receive throws after five seconds, so a packet that never arrives fails the test
                // instead of hanging it.
                receiver.Client.ReceiveTimeout = 5000;

                Assert.True(new CWakeOnLan("00:11:22:aa:BB:cc", port.ToString()).WakeUp());

                IPEndPoint sender = null;
                byte[] packet = receiver.Receive(ref sender);
                byte[] mac = { 0x00, 0x11, 0x22, 0xAA, 0xBB, 0xCC };
                // The expected layout is six 0xFF bytes and then the MAC sixteen times, 102 bytes
                // in all. For example, repeat i = 15 starts at 6 + 90 = 96.
                Assert.Equal(Enumerable.Repeat((byte)0xFF, 6), packet.Take(6));
                for (int i = 0; i < 16; i++)
                    Assert.Equal(mac, packet.Skip(6 + i * 6).Take(6));
            }
        }

        [Fact]
        public void WakeOnLan_RefusesAMacAddressWithoutTwelveHexDigits()
        {
            // The first string has only ten hex digits, and the second has twelve characters but G
            // is not a hex digit.
            Assert.Throws<ArgumentException>(() => new CWakeOnLan("00-11-22-33-44"));
            Assert.Throws<ArgumentException>(() => new CWakeOnLan("00-11-22-33-44-5G"));
        }

        [Fact]
        public void RdpForm_ConnectsToTheServerPortAndDisconnectsWhenStopped()
        {
            // Port 0 lets the system choose a free port, which is read back from LocalEndpoint.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            try
            {
                RunOnUiContext(form =>
                {
                    // The accept is started before ConnectIt, so the form's connection attempt is
                    // waited for and not missed.
                    Task<TcpClient> accepted = server.AcceptTcpClientAsync();
                    form.ConnectIt(new RDPParameters { Servername = "127.0.0.1", PortNumber = ((IPEndPoint)server.LocalEndpoint).Port, Username = "admin" });
                    Assert.True(PumpUntil(() => accepted.IsCompleted));
                    using (TcpClient session = accepted.Result)
                    {
                        // StopIt disconnects only a connected client: the server then reads the end of the stream.
                        Assert.True(PumpUntil(() => { form.StopIt(); return !form.Visible; }));
                        session.ReceiveTimeout = 5000;
                        // A read of zero bytes means the peer has closed the stream. The timeout
                        // makes a still-open connection throw instead of blocking.
                        Assert.Equal(0, session.GetStream().Read(new byte[16], 0, 16));
                    }
                });
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void RdpForm_HidesWhenTheServerPortIsClosed()
        {
            TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            int port = ((IPEndPoint)closed.LocalEndpoint).Port;
            // Stopping right after binding leaves a port number with no listener, so a connection
            // to it is refused.
            closed.Stop();

            RunOnUiContext(form =>
            {
                form.ConnectIt(new RDPParameters { Servername = "127.0.0.1", PortNumber = port });
                // The form is visible right after ConnectIt and hides only once the failed
                // connection is handled.
                Assert.True(form.Visible);
                Assert.True(PumpUntil(() => !form.Visible));
            });
        }

        /// <summary>
        /// Shows a TSCForm with the WinForms synchronization context, on which the RDP client raises
        /// its events, and runs the test on it.
        /// </summary>
        private static void RunOnUiContext(Action<TSCForm> test)
        {
            // The previous context is restored in finally, so other tests on this thread do not
            // keep the WinForms context.
            SynchronizationContext previous = SynchronizationContext.Current;
            TestProgram.PostToThisThread();
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            try
            {
                using (TSCForm form = new TSCForm())
                {
                    form.WindowState = FormWindowState.Normal;
                    form.Show();
                    test(form);
                }
            }
            finally
            {
                SynchronizationContext.SetSynchronizationContext(previous);
            }
        }

        private static bool PumpUntil(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            // The condition is checked before each pump, so it returns true at once if it already
            // holds.
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
