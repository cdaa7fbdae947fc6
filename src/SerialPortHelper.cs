/*
 * Buffers bytes from a SerialPort in a shared queue and offers timed reads, pattern waits and
 * chunked writes over it. A background thread started by the constructor polls the port and
 * appends to the queue, readers take bytes from the head, and each access locks the queue. readlen
 * and readendkey poll with short sleeps and stop on timeout or when the ISerialPortHelper given to
 * setLog reports cancel. setLog must therefore be called before these two and before clear,
 * sendcmd or sendandwait. Dispose stops the thread.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Collections.Generic;

namespace ETEmulator
{
    class SerialPortHelper : IDisposable
    {

        protected SerialPort serialPort1;
        private ISerialPortHelper ilog;
        private Thread thr;
        /// <summary>
        /// Set by Dispose and checked once per pass of the receive loop.
        /// </summary>
        private bool exit;
        /// <summary>
        /// Received bytes in arrival order, shared by the receive thread and the readers; every
        /// access below goes through lock(queue).
        /// </summary>
        Queue<byte> queue = new Queue<byte>();

        public SerialPortHelper(SerialPort sp)
        {
            serialPort1 = sp;
            thr = new Thread(new ThreadStart(SerialPortHelper_recv));
            thr.Start();
            ilog = null;
        }

        public void Dispose()
        {

            try
            {
                // The thread gets 300 ms to see exit and return, and is then interrupted in case
                // it is sleeping; errors from Join or Interrupt are ignored.
                exit = true;
                thr.Join(300);
                thr.Interrupt();
            }
            catch
            {
            }
        }

        public int Dequeue(int count)
        {
            lock (queue)
            {
                // All or nothing: when fewer than count bytes are queued, none are removed.
                if (queue.Count >= count)
                {
                    for (; count > 0; count--)
                    {
                        queue.Dequeue();
                    }
                    return count;
                }
            }
            return 0;
        }
        public int Read(byte[] buffer, int offset, int count)
        {

            int result = 0;

            lock (queue)
            {
                int i = 0;
                // Copies at most count bytes, or fewer if the queue holds less, and returns how
                // many were copied.
                result = queue.Count > count ? count : queue.Count;
                for (; i < result; i++)
                {
                    buffer[offset + i] = queue.Dequeue();
                }
            }
            return result;
        }

        public byte[] GetBuffer()
        {
            lock (queue)
            {
                // Returns a copy of the queued bytes and leaves the queue as it is.
                return queue.ToArray();
            }
        }
        public void CleanBuffer()
        {
            lock (queue)
            {
                queue.Clear();
            }
        }
        public void SerialPortHelper_recv()
        {
            byte[] recv = new byte[1024];

            while (true)
            {
                if (exit) {
                    return;
                }
                try
                {
                    // While the port is open, everything available is drained in 1024-byte reads;
                    // a closed port adds a 500 ms wait. Port exceptions are swallowed so the loop
                    // keeps running.
                    if (serialPort1.IsOpen)
                    {
                        while (serialPort1.BytesToRead > 0)
                        {

                            int len = serialPort1.Read(recv, 0, recv.Length);

                            if (len > 0)
                            {

                                lock (queue)
                                {
                                    int i = 0;
                                    for (; i < len; i++)
                                    {
                                        queue.Enqueue(recv[i]);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        Thread.Sleep(500);
                    }
                }
                catch
                {
                }
                try
                {
                    // Polling interval, so new bytes reach the queue about every 100 ms.
                    Thread.Sleep(100);
                }
                catch
                {
                }

            }
        }

        public void setLog(ISerialPortHelper l)
        {
            ilog = l;
        }
        public void log(string msg) {

        }

        public byte[] readlen(int timeover, int len)
        {

            byte[] buf = new byte[len];
            int bufpos = 0;
            // The timeout is in milliseconds from Environment.TickCount. On timeout or cancel the
            // result is null, and bytes already taken from the queue are lost.
            int timebase = Environment.TickCount;
            while (bufpos < len)
            {
                bool sleep = true;
                if (Environment.TickCount - timebase > timeover)
                {
                    return null;
                }
                if (ilog.isCancel())
                {
                    return null;
                }
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        buf[bufpos] = queue.Dequeue();
                        bufpos++;
                        sleep = false;
                    }
                }
                if (sleep)
                {
                    // Sleeps only when nothing was queued, so queued bytes are drained without
                    // delay.
                    Thread.Sleep(12);
                }
            }
            return buf;
        }

        public int readendkey(int timeover, string[] keys, out string recv)
        {

            System.Text.StringBuilder result = new System.Text.StringBuilder();
            int timebase = Environment.TickCount;
            recv = "";
            while (true)
            {
                bool sleep = true;
                if (Environment.TickCount - timebase > timeover)
                {
                    return -2;
                }
                if (ilog.isCancel())
                {
                    return -3;
                }
                lock (queue)
                {
                    if (queue.Count > 0)
                    {
                        byte b = queue.Dequeue();
                        // Each byte becomes one char directly, so multi-byte text is not decoded.
                        result.Append((char)b);

                        string str = result.ToString();

                        // Keys are checked in order after each byte, and the first key that ends
                        // the received text wins. E.g. keys {"OK","ERROR"} with input ending in
                        // "OK" return 0, and recv holds the whole text. Timeout returns -2 and
                        // cancel returns -3.
                        for (int i = 0; i < keys.Length; i++)
                        {
                            string s = keys[i];
                            if (str.EndsWith(s))
                            {
                                recv = str;
                                return i;
                            }
                        }
                        sleep = false;
                    }
                }
                if (sleep)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// Same as readendkey, with the keys taken as a params list.
        /// </summary>
        public int readdata(int timeover, out string recv, params string[] keys)
        {
            return readendkey(timeover, keys, out recv);
        }

        public void send(byte[] buffer, int offset, int count)
        {
            const int max = 2048;
            int sendcount = 0;
            while (count > 0)
            {
                // Writes in chunks of at most 2048 bytes with a 20 ms pause between chunks; e.g.
                // 5000 bytes go as 2048, 2048 and 904 with two pauses.
                if (count > max)
                {
                    sendcount = max;
                }
                else
                {
                    sendcount = count;
                }

                serialPort1.Write(buffer, offset, sendcount);
                offset += sendcount;
                count -= sendcount;
                if (count > 0) {
                    Thread.Sleep(20);
                }
            }
        }

        public static String getval(string str, string start, string end)
        {

            int index = 0;

            // Returns the text between the first start and the next end after it, or null if
            // either is missing; e.g. ("a=[12]", "[", "]") gives "12".
            index = str.IndexOf(start);

            if (index >= 0)
            {
                int endindex = 0;
                index += start.Length;
                endindex = str.IndexOf(end, index);
                if (endindex >= 0)
                {
                    return str.Substring(index, endindex - index);
                }
            }

            return null;
        }
        public int sendcmd(string cmd)
        {
            // Pending input is drained before writing, so a later wait sees only bytes that arrive
            // afterwards.
            clear();
            log(cmd);
            return send(cmd);
        }
        public int send(string data) {
            serialPort1.Write(data);
            return 0;
        }
        public int clear()
        {
            // Discards queued bytes until 50 ms pass, 4096 bytes have been read or cancel is
            // reported.
            readlen(50, 4096);
            return 0;
        }
        public int sendandwait(int timeover, string cmd, params string[] keys)
        {
            sendcmd(cmd);
            string recv;
            // Returns the matched key index, or -2 or -3 as readendkey does; the received text is
            // dropped.
            int result = readendkey(timeover, keys, out recv);
            return result;
        }

        public void serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            byte[] Recv = new byte[1024];
            int length = Recv.Length;

            // Keeps reading while a read fills the whole 1024-byte buffer and stops at the first
            // shorter read.
            while (length == Recv.Length)
            {
                length = serialPort1.Read(Recv, 0, Recv.Length);

                if (length > 0)
                {
                    lock (queue)
                    {
                        int i = 0;
                        for (; i < length; i++)
                        {
                            queue.Enqueue(Recv[i]);
                        }
                    }
                }
            }
        }

    }
}
