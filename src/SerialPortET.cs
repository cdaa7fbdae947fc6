/*
 * Builds and parses a framed serial protocol on top of the byte queue filled by SerialPortHelper.
 * An outgoing command is a function code, a 0x1c separator and a payload, which SendDataPacket
 * wraps as 0x02, a two-byte length, four ASCII sequence digits, the data, an XOR checksum and
 * 0x03. ReadLogPacket looks for the same layout in the queued bytes and hands each complete frame
 * to LogPacket. Both directions update byte counters and raise OnTotalchange after each logged
 * frame, but traffic with the "99" code is skipped.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Runtime.CompilerServices;

namespace ETEmulator
{
    class SerialPortET:SerialPortHelper
    {
        private totalchange totalchangeHandler;
		
        /// <summary>
        /// Handlers are added and removed under a lock on this instance, so subscriptions made from
        /// different threads do not overwrite each other.
        /// </summary>
        public event totalchange OnTotalchange{
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                totalchangeHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                totalchangeHandler -= value;
            }
        }
		
        public SerialPortET(SerialPort sp):base(sp) {
        
        }
        /// <summary>
        /// Byte counters: totalsend grows by each command's unframed length, totalrecv by each
        /// whole received frame, and neither is reset here.
        /// </summary>
        public int totalsend { get; set; }
        public int totalrecv { get; set; }
        /// <summary>
        /// 获取校验值
        /// </summary>
        /// <param name="pData"></param>
        /// <param name="offset"></param>
        /// <param name="nLen"></param>
        /// <returns></returns>
        private static byte _get_sum(byte[] pData, int offset, int nLen)
        {
            int i;
            byte nSum = 0;

            // XOR of nLen bytes from offset, e.g. 0x00 then 0x05 gives 0x05; the same routine
            // signs outgoing frames and checks incoming ones.
            for (i = 0; i < nLen; i++)
            {
                nSum ^= pData[offset + i];
            }

            return nSum;
        }
        /// <summary>
        /// 读取日志包
        /// </summary>
        /// <param name="timeover"></param>
        /// <returns></returns>
        public LogPacket ReadLogPacket(int timeover)
        {


            // Works on a snapshot, so nothing leaves the queue until a complete frame with a
            // matching checksum is found; an incomplete frame returns null and is tried again on a
            // later call.
            byte[] buffer = GetBuffer();

            if (buffer.Length > 3)
            {

                if (buffer[0] == 0x02)
                {
                    int l = 0;

                    l += buffer[1] * 256;
                    l += buffer[2];
                    // Frame size is the data length plus 9 fixed bytes. E.g. length bytes 0x00
                    // 0x0A give l = 10 and rlen = 19, and the XOR of bytes 1 to 16 is compared
                    // with byte 17.
                    int rlen = l + 9;

                    if (buffer.Length >= rlen)
                    {
                        byte sum = _get_sum(buffer, 1, rlen - 3);
                        if (sum == buffer[rlen-2])
                        {
                            byte[] rec = new byte[rlen];
                            // rec is copied from the snapshot taken above, so trimming the queue
                            // first leaves rec unchanged.
                            Dequeue(rlen); 
                            Array.Copy(buffer, 0, rec, 0, rlen);

                            LogPacket logp = new LogPacket(rec);
							
							// Comm-test frames are still returned, but they are not logged,
							// counted or reported.
							if(logp.getFunc()!=LogPacket.Func.ProcCommTest)
							{
								Utils.Log("< " + Utils.BytesToHexString(rec, 0, rlen),"SerialPort");
                                totalrecv += rlen;
								if( totalchangeHandler!=null) {
									totalchangeHandler(this);
								}
							}
								
                            return logp;
                        }
                        else
                        {
                            // On a bad checksum or a missing start byte, one byte is dropped so
                            // the parser can resync on the next 0x02.
                            Dequeue(1);
                        }
                    }
                }
                else
                {
                    Dequeue(1);
                }
            }
            return null;
        }
        /// <summary>
        /// 获取某个按键的值
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetControlKey(int index)
        {
            // Control keys are numbered from 0x80, e.g. index 3 gives 0x83.
            int key_base = 0x80;
            return key_base + index;
        }
        /// <summary>
        /// 按键按下
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int DownSimuKey(int key)
        {

            // The payload is the key code then a state byte (1 here, 0 in UpSimuKey), sent under
            // "E3"; any send exception yields -1 instead of a frame length.
            byte[] b = new byte[2];
            b[0] = (byte)key;
            b[1] = 1;
            try
            {
                return SendData("E3", b, 0, b.Length);
            }
            catch {
            }
            return -1;
        }
        /// <summary>
        /// 发送一个测试包
        /// </summary>
        /// <returns></returns>
        public int SendTest()
        {
            // The string overload ends the item with 0x1c, so the data becomes "99", 0x1c, the
            // text, 0x1c.
            return SendData("99", "lormevel");

        }

        /// <summary>
        /// 按键弹起
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        public int UpSimuKey(int key)
        {
            byte[] b = new byte[2];
            b[0] = (byte)key;
            b[1] = 0;
            try
            {
                return SendData("E3", b, 0, b.Length);
            }
            catch {
            }
            return -1;
        }
        /// <summary>
        /// 发送一个数据包
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="Size"></param>
        /// <param name="Buff"></param>
        /// <returns></returns>
        public static int SendDataPacket(byte[] data,int offset,int Size, byte[] Buff)
        {
            int pos;
            // The sequence number is fixed at 1 and written as the ASCII digits "0001".
            int seq = 1;
            pos = 0;
            Buff[pos++] = 0x02;								//开始位
            // Size is stored big-endian in two bytes, so it must stay below 65536; e.g. 300 gives
            // 0x01 0x2C.
            Buff[pos++] = (byte)(Size / 256);				//高长度
            Buff[pos++] = (byte)(Size % 256);				//低长度
            string seqstr = seq.ToString("D4");
            byte[] seqb = System.Text.Encoding.ASCII.GetBytes(seqstr);
            Array.Copy(seqb, 0, Buff, pos, seqb.Length);
            pos += 4;
            if (Size > 0)
            {
                Array.Copy(data, offset, Buff, pos, Size);
                pos += Size;
            }
            // The checksum covers the length, sequence and data bytes after 0x02. The returned pos
            // is Size + 9, and Buff must hold at least that many bytes.
            Buff[pos++] = _get_sum(Buff, 1, Size + 6);						//校验值
            Buff[pos++] = 0x03;												//结束符
            return pos;
        }
        /// <summary>
        /// 以串口数据格式进行发送
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int SendPacket(byte[] data, int offset, int count)
        {
            // count + 100 leaves room for the 9 framing bytes.
            byte[] Buffer = new byte[count + 100];
            int pos = SendDataPacket(data, offset, count, Buffer);
            serialPort1.Write(Buffer, 0, pos);
            return pos;
        }
        /// <summary>
        /// 发送带命令的数据包
        /// </summary>
        /// <param name="func"></param>
        /// <param name="items"></param>
        /// <param name="offset"></param>
        /// <param name="count"></param>
        /// <returns></returns>
        public int SendData(string func, byte[] items, int offset, int count)
        {
            byte[] Buffer = new byte[10240];
            int length = 0;

            byte[] data = System.Text.Encoding.ASCII.GetBytes(func);
            Array.Copy(data, 0, Buffer, length, data.Length);
            length += data.Length;
            Buffer[length] = 0x1c;
            length++;

            Array.Copy(items, offset, Buffer, length, count);
            length += count;
            int result = SendPacket(Buffer, 0, length);
            if(func!="99")
            {
                Utils.Log("> " + Utils.BytesToHexString(Buffer, 0, length), "SerialPort");
                totalsend += length;
				if( totalchangeHandler!=null) {
					totalchangeHandler(this);
				}  
            }
            return result;
        }
        /// <summary>
        /// 发送带命令的数据包
        /// </summary>
        /// <param name="func"></param>
        /// <param name="items"></param>
        /// <returns></returns>
        public int SendData(string func, params string[] items)
        {

            byte[] Buffer = new byte[10240];
            int length = 0;

            // Each string is ASCII-encoded and ends with 0x1c. E.g. items "A" and "BC" give A 0x1c
            // B C 0x1c, and the byte overload puts func and another 0x1c in front of them.
            foreach (String str in items)
            {
                byte[] data = System.Text.Encoding.ASCII.GetBytes(str);
                Array.Copy(data, 0, Buffer, length, data.Length);
                length += data.Length;
                Buffer[length] = 0x1c;
                length++;
            }
            return SendData(func, Buffer, 0, length);
        }
    }
}
