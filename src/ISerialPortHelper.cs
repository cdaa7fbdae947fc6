/*
 * Callback contract letting serial-port code write log messages and poll cancellation.
 */
using System;
using System.IO.Ports;

namespace ETEmulator
{
    interface ISerialPortHelper
    {
        void log(String msg);

        bool isCancel();
    }
}
