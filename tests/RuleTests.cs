/*
 * Checks single rules of the program's helpers without a window: hex conversion and daily logging
 * in Utils, how LogPacket reads a frame's function code and length-prefixed fields, and how
 * SerialPortET frames what it sends and takes frames out of its receive queue. Frames are built by
 * SerialPortET.SendDataPacket itself. Incoming bytes are put straight into the private queue by
 * reflection, so reading is tested on a port that is never opened. Only the SendData test needs a
 * Terminal, to see the bytes on the wire.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace ETEmulator.Tests
{
    public class UtilsRuleTests
    {
        [Fact]
        public void HexStringToBytesStripsPrefixAndRejectsOddLength()
        {
            // A leading "0x" is dropped before the digits are paired; an odd digit count throws
            // ArgumentException, and empty and null both give an empty array.
            Assert.Equal(new byte[] { 0x0A, 0x1B }, Utils.HexStringToBytes("0x0A1B"));
            Assert.Equal(new byte[] { 0x01, 0x23 }, Utils.HexStringToBytes("0123"));
            Assert.Throws<ArgumentException>(() => Utils.HexStringToBytes("123"));
            Assert.Empty(Utils.HexStringToBytes(""));
            Assert.Empty(Utils.HexStringToBytes(null));
        }

        [Fact]
        public void BytesToHexStringReadsFromTheOffset()
        {
            // Offset 2 and count 2 pick 0xAB 0xCD, written as uppercase hex without separators.
            Assert.Equal("ABCD", Utils.BytesToHexString(new byte[] { 0x01, 0x02, 0xAB, 0xCD, 0xEF }, 2, 2));
        }

        [Fact]
        public void LogWritesADailyFileAndAddsNoBlankLineAfterANewline()
        {
            // A unique key gives the test a directory of its own, deleted afterwards.
            string key = "test-" + Guid.NewGuid().ToString("N");
            string dir = Utils.fullpath(key);
            try
            {
                // Text that already ends in a newline gets no second one. Two calls therefore make
                // exactly two lines, each ending with a space and the text.
                Utils.Log("first\n", key);
                Utils.Log("second", key);
                string[] lines = File.ReadAllLines(Path.Combine(dir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
                Assert.Equal(2, lines.Length);
                Assert.EndsWith(" first", lines[0]);
                Assert.EndsWith(" second", lines[1]);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    public class LogPacketRuleTests
    {
        /// <summary>A whole frame around the payload, built by the program's own framer.</summary>
        internal static byte[] Frame(params byte[] payload)
        {
            // Nine bytes of framing surround the payload: start, two length bytes, four sequence
            // digits, checksum and end.
            byte[] buf = new byte[payload.Length + 9];
            SerialPortET.SendDataPacket(payload, 0, payload.Length, buf);
            return buf;
        }

        static byte[] Payload(string func, params byte[] fields)
        {
            // The function code, 0x1C, then the raw field bytes, with no closing separator.
            byte[] head = Encoding.ASCII.GetBytes(func + "\x1c");
            byte[] all = new byte[head.Length + fields.Length];
            head.CopyTo(all, 0);
            fields.CopyTo(all, head.Length);
            return all;
        }

        [Theory]
        [InlineData("99", (int)LogPacket.Func.ProcCommTest)]
        [InlineData("E2", (int)LogPacket.Func.ProcDevLog)]
        [InlineData("E6", (int)LogPacket.Func.ProcSimuUart)]
        [InlineData("E7", (int)LogPacket.Func.ProcShowMsg)]
        [InlineData("E3", (int)LogPacket.Func.ProcNull)]
        public void GetFuncMapsTheFirstField(string code, int func)
        {
            Assert.Equal((LogPacket.Func)func, new LogPacket(Frame(Payload(code))).getFunc());
        }

        [Fact]
        public void GetLLStrDecodesGbkText()
        {
            // "中文" in GBK is D6 D0 CE C4: four bytes, length bytes 0x00 0x04.
            var p = new LogPacket(Frame(Payload("E2", 0x00, 0x04, 0xD6, 0xD0, 0xCE, 0xC4)));
            Assert.Equal("中文", p.getLLStr());
        }

        [Fact]
        public void GetLLBytesReadsTheLengthAsDecimalDigits()
        {
            byte[] fields = new byte[2 + 20];
            fields[0] = 0x00;
            fields[1] = 0x12; // twelve bytes, not eighteen
            for (int i = 2; i < fields.Length; i++) fields[i] = (byte)i;
            // Only the first twelve bytes after the length, values 2 to 13, are taken; those with
            // values 14 to 21 are left out.
            byte[] got = new LogPacket(Frame(Payload("E6", fields))).getLLBytes();
            Assert.Equal(12, got.Length);
            Assert.Equal(new byte[] { 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13 }, got);
        }
    }
}

namespace ETEmulator.Tests
{
    public class SerialPortETRuleTests
    {
        /// <summary>Puts bytes in the queue that the port's reader fills.</summary>
        static void Arrive(SerialPortET et, params byte[] bytes)
        {
            // The queue is reached as SerialPortHelper's private field on the SerialPortET, and
            // its lock is held while adding.
            var queue = (System.Collections.Generic.Queue<byte>)typeof(SerialPortHelper)
                .GetField("queue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(et);
            lock (queue) foreach (byte b in bytes) queue.Enqueue(b);
        }

        static byte[] E7Frame()
        {
            // E7, 0x1C, length bytes 00 02 and "AB": a screen-text frame of 16 bytes.
            return LogPacketRuleTests.Frame(0x45, 0x37, 0x1c, 0x00, 0x02, 0x41, 0x42);
        }

        [Fact]
        public void SendDataFramesLengthSequencePayloadChecksumAndEnd()
        {
            // The pair's near end is linked as SendData in the working directory, and the
            // program's port opens it there.
            using (var t = new Terminal("SendData"))
            {
                var port = new System.IO.Ports.SerialPort(t.Modem.Near);
                var et = new SerialPortET(port);
                try
                {
                    port.Open();
                    // The first send of a new SerialPortET carries sequence 0001.
                    et.SendData("E4", "ab");
                    t.WaitFor("E4", 1);
                    // 00 06 "0001" "E4" 1C "ab" 1C XORed together give 0x75
                    Assert.Equal(new byte[] { 0x02, 0x00, 0x06, 0x30, 0x30, 0x30, 0x31, 0x45, 0x34, 0x1c, 0x61, 0x62, 0x1c, 0x75, 0x03 },
                        t.LastFrame());
                    // totalsend counts the six payload bytes, not the 15 of the frame.
                    Assert.Equal(6, et.totalsend);
                }
                finally
                {
                    et.Dispose();
                    port.Close();
                }
            }
        }

        [Fact]
        public void ReadLogPacketTakesAWholeFrameAndKeepsAPartialOneForLater()
        {
            byte[] frame = E7Frame();
            var et = new SerialPortET(new System.IO.Ports.SerialPort());
            try
            {
                // The first six bytes stop short of the frame's data, so nothing is read and all
                // six stay buffered.
                Arrive(et, frame.Take(6).ToArray());
                Assert.Null(et.ReadLogPacket(0));
                Assert.Equal(6, et.GetBuffer().Length);
                Arrive(et, frame.Skip(6).ToArray());
                LogPacket p = et.ReadLogPacket(0);
                Assert.Equal(LogPacket.Func.ProcShowMsg, p.getFunc());
                Assert.Equal("AB", p.getLLStr());
                Assert.Empty(et.GetBuffer());
                // totalrecv counts all 16 bytes of the frame.
                Assert.Equal(frame.Length, et.totalrecv);
            }
            finally
            {
                et.Dispose();
            }
        }

        [Fact]
        public void ReadLogPacketDropsOneByteOnABadChecksumOrAWrongStartAndReadsTheFrameAfterAStrayByte()
        {
            byte[] bad = E7Frame();
            // Flipping the checksum byte breaks the frame without changing its length.
            bad[bad.Length - 2] ^= 0xFF;
            var et = new SerialPortET(new System.IO.Ports.SerialPort());
            try
            {
                Arrive(et, bad);
                Assert.Null(et.ReadLogPacket(0));
                // On a bad checksum only the start byte is dropped, so a frame starting later in
                // these bytes could still be found.
                Assert.Equal(bad.Length - 1, et.GetBuffer().Length);
                et.CleanBuffer();
                // A stray 0x00 before a good frame costs one null read; the next read returns the
                // whole frame.
                Arrive(et, new byte[] { 0x00 }.Concat(E7Frame()).ToArray());
                Assert.Null(et.ReadLogPacket(0));
                Assert.Equal("AB", et.ReadLogPacket(0).getLLStr());
                Assert.Empty(et.GetBuffer());
            }
            finally
            {
                et.Dispose();
            }
        }
    }
}
