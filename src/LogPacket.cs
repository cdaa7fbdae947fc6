/*
 * Wraps one received frame and reads its fields. The function code starts at byte 7, after the
 * start byte, two length bytes and four sequence bytes, and runs to the first 0x1c separator.
 * getFunc maps that code to Func, and getLLBytes and getLLStr read the length-prefixed field that
 * follows the separator.
 */
using System;
using System.Text;

namespace ETEmulator
{
    class LogPacket
    {
        public enum Func
        {
            ProcNull = 0,
            ProcDevLog = 0x9007,        // device error log
            ProcCommTest = 0x9008,
            ProcSimuUart = 0x9013,        /* comm simulate     */
            ProcShowMsg = 0x9019,        /* show a msg  */
        };
        byte[] Data;
        int DataStart { 
            get {
                return 7;
            } 
        }
        public LogPacket(byte[] b) {
            Data = b;
        }

        /// <summary>
        /// Returns the index of the first 0x1c at or after start, so a field spans start up to the
        /// result; the frame must hold a separator past start.
        /// </summary>
        public int next_field(int start)
        {
            int i = start;
            for (; Data[i] != 0x1c; i++)
            {
            }
            return i;
        }
        public String get_String(int start, int end)
        {
            System.Text.Encoding gbk = System.Text.Encoding.GetEncoding("GBK");
            return gbk.GetString(Data, start, end - start);
        }
        /// <summary>
        /// Codes not listed here map to ProcNull, e.g. "E3" gives ProcNull.
        /// </summary>
        public Func getFunc()
        {
            int pos = next_field(DataStart);
            string fun = get_String(DataStart, pos);
            if (fun == "99")
            {
                return Func.ProcCommTest;
            }
            if (fun == "E2")
            {
                return Func.ProcDevLog;
            }
            if (fun=="E6") {
                return Func.ProcSimuUart;
            }
            if (fun == "E7") {
                return Func.ProcShowMsg;
            }
            return Func.ProcNull;
        }

        public byte[] getLLBytes()
        {
            int p = next_field(DataStart);
            p++;
            // The two bytes after the separator give the field length: their hex text is parsed by
            // Int32.Parse as a decimal number, and the field's bytes follow them.
            int l = Int32.Parse(Utils.BytesToHexString(Data, p, 2));
            byte[] r = new byte[l];
            Array.Copy(Data, p + 2, r, 0, l);
            return r;
        }
        public String getLLStr() {
            int p = next_field(DataStart);
            p++;
            int l = Int32.Parse(Utils.BytesToHexString(Data, p, 2));
            System.Text.Encoding gbk = System.Text.Encoding.GetEncoding("GBK");
            return gbk.GetString(Data, p + 2, l);
        }
    }
}
