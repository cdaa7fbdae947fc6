using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;

namespace ETEmulator.Tests
{
    /// <summary>
    /// A socat null-modem pair of pseudo-terminals: the near end is linked as the given name, taken
    /// from the working directory, where Mono opens a port of that name; the far end beside it.
    /// </summary>
    sealed class NullModem : IDisposable
    {
        public readonly string Near, Far;
        readonly Process socat;

        public NullModem(string near)
        {
            Near = Path.GetFullPath(near);
            Far = Path.GetFullPath(Path.GetFileName(near) + ".far");
            RemoveLinks();
            socat = Process.Start(new ProcessStartInfo("socat",
                string.Format("pty,link={0},raw,echo=0 pty,link={1},raw,echo=0", Near, Far)) { UseShellExecute = false });
            if (!FormHost.WaitFor(() => File.Exists(Near) && File.Exists(Far))) throw new IOException("socat made no pair");
        }

        /// <summary>A killed socat leaves its links behind, pointing at ptys that are gone.</summary>
        void RemoveLinks()
        {
            File.Delete(Near);
            File.Delete(Far);
        }

        public void Dispose()
        {
            if (!socat.HasExited) socat.Kill();
            socat.WaitForExit(2000);
            RemoveLinks();
        }
    }

    /// <summary>
    /// The test plays the terminal on the far end of a null-modem pair. It answers each "99" while
    /// Answer is set, and keeps every other frame it gets.
    /// </summary>
    sealed class Terminal : IDisposable
    {
        public volatile bool Answer = true;
        public readonly NullModem Modem;
        readonly SerialPort port;
        readonly Thread reader;
        readonly List<byte[]> frames = new List<byte[]>();
        volatile bool stop;
        public int Tests;

        public Terminal(string near = "COM1")
        {
            Modem = new NullModem(near);
            port = new SerialPort(Modem.Far, 115200) { ReadTimeout = 100 };
            port.Open();
            reader = new Thread(Read) { IsBackground = true };
            reader.Start();
        }

        void Read()
        {
            var pending = new List<byte>();
            var chunk = new byte[1024];
            while (!stop)
            {
                try
                {
                    int n = port.Read(chunk, 0, chunk.Length);
                    pending.AddRange(chunk.Take(n));
                }
                catch (TimeoutException) { }
                catch (Exception) { if (stop) return; }
                while (pending.Count >= 3)
                {
                    if (pending[0] != 0x02) { pending.RemoveAt(0); continue; }
                    int total = pending[1] * 256 + pending[2] + 9;
                    if (pending.Count < total) break;
                    byte[] frame = pending.GetRange(0, total).ToArray();
                    pending.RemoveRange(0, total);
                    if (Func(frame) == "99")
                    {
                        Interlocked.Increment(ref Tests);
                        if (Answer) Send("99");
                    }
                    else lock (frames) frames.Add(frame);
                }
            }
        }

        static string Func(byte[] frame)
        {
            return Encoding.ASCII.GetString(frame, 7, 2);
        }

        /// <summary>The payload of a frame: what lies between the sequence digits and the checksum.</summary>
        public static byte[] Payload(byte[] frame)
        {
            return frame.Skip(7).Take(frame.Length - 9).ToArray();
        }

        /// <summary>The payloads of the frames got so far with this function code, oldest first.</summary>
        public List<byte[]> Got(string func)
        {
            lock (frames) return frames.Where(f => Func(f) == func).Select(Payload).ToList();
        }

        public List<byte[]> WaitFor(string func, int count, int ms = 5000)
        {
            FormHost.WaitFor(() => Got(func).Count >= count, ms);
            return Got(func);
        }

        public byte[] LastFrame()
        {
            lock (frames) return frames.Last();
        }

        public void Clear()
        {
            lock (frames) frames.Clear();
        }

        /// <summary>Sends func, 0x1C and the fields in one frame built by the program's framer.</summary>
        public void Send(string func, params byte[] fields)
        {
            byte[] payload = Encoding.ASCII.GetBytes(func + "\x1c").Concat(fields).ToArray();
            byte[] frame = new byte[payload.Length + 9];
            int n = SerialPortET.SendDataPacket(payload, 0, payload.Length, frame);
            lock (port) port.Write(frame, 0, n);
        }

        /// <summary>Sends bytes after two length bytes that hold their count as decimal digits.</summary>
        public void SendLL(string func, byte[] data)
        {
            byte[] ll = Utils.HexStringToBytes(data.Length.ToString("D4"));
            Send(func, ll.Concat(data).ToArray());
        }

        public void SendText(string func, string text)
        {
            SendLL(func, Encoding.GetEncoding("GBK").GetBytes(text));
        }

        public void Dispose()
        {
            stop = true;
            reader.Join(2000);
            port.Close();
            Modem.Dispose();
        }
    }
}
