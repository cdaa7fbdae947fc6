// Terminal stand-in: plays the payment terminal that ETEmulator talks to, on the serial port named
// on its command line, by the frame protocol (0x02, length, four sequence digits, payload, XOR
// checksum, 0x03). It is no rebuild of the terminal: it answers each command with a plain reply
// so that every job of the program can be seen working, and prints each frame it gets.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;

namespace ETDevice
{
    static class Program
    {
        static readonly Encoding Gbk = Encoding.GetEncoding("GBK");
        static SerialPort port;
        static int sequence;

        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: ETDevice.exe PORT");
                return 2;
            }
            port = new SerialPort(args[0], 115200);
            port.Open();
            Console.WriteLine("ETDevice on " + args[0]);
            var pending = new List<byte>();
            var chunk = new byte[1024];
            while (true)
            {
                int n = port.Read(chunk, 0, chunk.Length);
                for (int i = 0; i < n; i++) pending.Add(chunk[i]);
                byte[] payload;
                while (TakeFrame(pending, out payload))
                {
                    if (payload != null) Answer(payload);
                }
            }
        }

        /// <summary>
        /// Takes the first frame off the pending bytes. False while a frame is still incomplete;
        /// true with a null payload when bytes were dropped: a wrong start byte, or a frame whose
        /// checksum or end byte is wrong.
        /// </summary>
        static bool TakeFrame(List<byte> pending, out byte[] payload)
        {
            payload = null;
            if (pending.Count == 0) return false;
            if (pending[0] != 0x02)
            {
                pending.RemoveAt(0);
                return true;
            }
            if (pending.Count < 3) return false;
            int length = pending[1] * 256 + pending[2];
            int total = length + 9;
            if (pending.Count < total) return false;
            byte[] frame = pending.GetRange(0, total).ToArray();
            pending.RemoveRange(0, total);
            byte sum = 0;
            for (int i = 1; i < total - 2; i++) sum ^= frame[i];
            if (sum != frame[total - 2] || frame[total - 1] != 0x03)
            {
                Console.WriteLine("dropped (bad checksum or end byte): " + Hex(frame));
                return true;
            }
            payload = new byte[length];
            Array.Copy(frame, 7, payload, 0, length);
            Console.WriteLine("got " + Encoding.ASCII.GetString(payload, 0, Math.Min(2, length)) + ": " + Hex(frame));
            return true;
        }

        /// <summary>The text of the field that starts at the given index, up to its 0x1C.</summary>
        static string Field(byte[] payload, int start)
        {
            int end = Array.IndexOf(payload, (byte)0x1c, start);
            return Encoding.ASCII.GetString(payload, start, (end < 0 ? payload.Length : end) - start);
        }

        static void Answer(byte[] payload)
        {
            string func = Encoding.ASCII.GetString(payload, 0, Math.Min(2, payload.Length));
            switch (func)
            {
                case "99":
                    Send("99", new byte[0]);
                    break;
                case "E3":
                    // payload: "E3", 0x1C, key code, 1 down or 0 up
                    if (payload.Length >= 5 && payload[4] == 0)
                    {
                        SendText("E7", "\f");
                        SendText("E7", string.Format("key 0x{0:X2}\r\n", payload[3]));
                    }
                    break;
                case "E4":
                    SendText("E2", "log filter: " + Field(payload, 3) + "\r\n");
                    break;
                case "E5":
                    SendText("E2", "app run: restarted\r\n");
                    break;
                case "E8":
                    SendText("E2", "play file: " + Field(payload, 3) + "\r\n");
                    break;
                case "E9":
                    string index = Field(payload, 3);
                    SendText("E2", "baud index " + index + ": " + (index == "1" ? 460800 : 115200) + "\r\n");
                    break;
                case "E6":
                    // the two length bytes and the data go back as they came
                    byte[] data = new byte[payload.Length - 3];
                    Array.Copy(payload, 3, data, 0, data.Length);
                    Send("E6", data);
                    break;
            }
        }

        /// <summary>
        /// Sends text after two length bytes that hold its byte count as four decimal digits read
        /// as hex (123 bytes give 0x01 0x23).
        /// </summary>
        static void SendText(string func, string text)
        {
            byte[] bytes = Gbk.GetBytes(text);
            string digits = bytes.Length.ToString("D4");
            byte[] field = new byte[bytes.Length + 2];
            field[0] = Convert.ToByte(digits.Substring(0, 2), 16);
            field[1] = Convert.ToByte(digits.Substring(2, 2), 16);
            bytes.CopyTo(field, 2);
            Send(func, field);
        }

        static void Send(string func, byte[] field)
        {
            int length = 3 + field.Length;
            byte[] frame = new byte[length + 9];
            frame[0] = 0x02;
            frame[1] = (byte)(length / 256);
            frame[2] = (byte)(length % 256);
            sequence = sequence % 9999 + 1;
            Encoding.ASCII.GetBytes(sequence.ToString("D4")).CopyTo(frame, 3);
            Encoding.ASCII.GetBytes(func).CopyTo(frame, 7);
            frame[9] = 0x1c;
            field.CopyTo(frame, 10);
            byte sum = 0;
            for (int i = 1; i < length + 7; i++) sum ^= frame[i];
            frame[length + 7] = sum;
            frame[length + 8] = 0x03;
            port.Write(frame, 0, frame.Length);
        }

        static string Hex(byte[] bytes)
        {
            return BitConverter.ToString(bytes).Replace("-", "");
        }
    }
}
