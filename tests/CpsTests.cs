/*
 * Tests CPS serial routines against a peer the test scripts itself, for answers the radio stub
 * never gives. Each test gets its own socat pseudo-terminal pair. One end is saved as the COM port
 * through WebManagement, so CPS opens it. The test reads and writes the other end through m_peer.
 * The peer runs on a task while CPS blocks on the test thread, and awaiting the task afterwards
 * rethrows any assertion that failed inside it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZENTANIX.Pol;
using ZENTANIX.Pol.CpsCore;

namespace Tests
{
    /// <summary>
    /// CPS against a scripted peer on a socat pseudo-terminal pair, for the answers the radio
    /// stand-in never gives.
    /// </summary>
    public class CpsTests : IDisposable
    {
        private readonly Process m_socat;
        private readonly SerialPort m_peer;

        public CpsTests()
        {
            // xUnit builds a new instance for each test, so each test gets a fresh, uniquely named
            // link pair and no stale link.
            string link = "/tmp/cps-test-" + Guid.NewGuid().ToString("N");
            m_socat = Process.Start("socat", "pty,raw,echo=0,link=" + link + "a pty,raw,echo=0,link=" + link + "b");
            // socat creates the links shortly after starting, and both ends must exist before the
            // port is saved and opened.
            while (!File.Exists(link + "a") || !File.Exists(link + "b"))
            {
                Thread.Sleep(20);
            }
            new WebManagement().SaveCOM(link + "a");
            // Any expected byte that never arrives makes Receive throw after five seconds instead
            // of hanging the test.
            m_peer = new SerialPort(link + "b") { ReadTimeout = 5000 };
            m_peer.Open();
        }

        public void Dispose()
        {
            m_peer.Close();
            Process.Start("kill", m_socat.Id.ToString()).WaitForExit();
        }

        /// <summary>
        /// Reads exactly count bytes one at a time, because a single Read may return fewer.
        /// </summary>
        private byte[] Receive(int count)
        {
            byte[] data = new byte[count];
            for (int index = 0; index < count; index++)
            {
                data[index] = (byte)m_peer.ReadByte();
            }
            return data;
        }

        [Fact]
        public async Task AYModemBlockRefusedOnceIsSentAgain()
        {
            // This follows the YModem standard: the peer refuses the first block with NAK, then
            // accepts the second with ACK and asks for the next with 'C'.
            Task<byte[][]> peer = Task.Run(() =>
            {
                byte[] first = Receive(133);
                m_peer.Write(new byte[] { 0x15 }, 0, 1);
                byte[] second = Receive(133);
                m_peer.Write(new byte[] { 0x06, (byte)'C' }, 0, 2);
                return new[] { first, second };
            });
            ExecResult result = CPS.WriteYModemFileHeader("C:\\fw\\image.bin", 3000);
            Assert.True(result.Result, result.Message);
            byte[][] blocks = await peer;
            // A 133-byte block is SOH, block number, its complement, 128 data bytes and a two-byte
            // CRC, so the data starts at offset 3.
            Assert.Equal(blocks[0], blocks[1]);
            Assert.Equal(new byte[] { 0x01, 0x00, 0xFF, (byte)'i' }, new ArraySegment<byte>(blocks[0], 0, 4));
            // The header carries only the file name, without its directory, then a NUL, the size
            // in decimal and another NUL.
            Assert.StartsWith("image.bin\03000\0", System.Text.Encoding.ASCII.GetString(blocks[0], 3, 128));
        }

        [Fact]
        public async Task NoAnswerAndABadChecksumFail()
        {
            string id = null;
            // Nothing answers on the peer end yet, so the first attempt must time out.
            ExecResult result = CPS.ReadBootID(ref id);
            Assert.False(result.Result);
            Assert.Equal("Communication timeout.", result.Message);

            // This drops the request bytes left by the attempt that timed out, so Receive sees
            // only the next request.
            m_peer.DiscardInBuffer();
            Task peer = Task.Run(() =>
            {
                Assert.Equal(new byte[] { 0xAA, 0x01, 0, 0, 0x01 }, Receive(5));
                // The reply's last byte is one that CPS rejects, and id must stay untouched.
                m_peer.Write(new byte[] { 0xAA, 0x01, 4, 0, 1, 2, 3, 4, 0 }, 0, 9);
            });
            result = CPS.ReadBootID(ref id);
            await peer;
            Assert.False(result.Result);
            Assert.Equal("Checksum error.", result.Message);
            Assert.Null(id);
        }
    }
}
