/*
 * Callback delegate type taking a SerialPortET, with no return value.
 */
using System.IO.Ports;

namespace ETEmulator
{
    delegate void totalchange(SerialPortET pet);
}
