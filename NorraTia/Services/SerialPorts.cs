/*
 * Opens one serial port and handles each DataReceived event: it reads up to 1024 bytes, strips
 * control and marker characters, and accepts the text only if it is a list of digits separated by
 * commas or spaces. An accepted list goes into an IN clause of a tb_product query. OpenPort and
 * ClosePort report success as a bool and swallow exceptions.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO.Ports;
using System.Data;

namespace NorraTia.Services
{
    class SerialPorts
    {
        SerialPort serialport = new SerialPort();

        public bool OpenPort(string port, int baud)
        {           
            
            try
            {
                if (!serialport.IsOpen)
                {              
                    serialport.PortName = port;//定义端口名称
                    serialport.BaudRate = baud;//设置波特率(9600，115200)
                    serialport.Parity = Parity.None;//定义奇偶校验
                    serialport.StopBits = StopBits.One;//定义停止位               
                    // Removing before adding keeps exactly one subscription when the port is
                    // closed and opened again.
                    serialport.DataReceived -= new SerialDataReceivedEventHandler(Serialport_DataReceived);
                    serialport.DataReceived += new SerialDataReceivedEventHandler(Serialport_DataReceived);//订阅数据接收事件
                    serialport.Open();//打开串口
                    return true;
                }
                else
                {
                    // A port that is already open is left as it is, and the call reports false.
                    return false;
                }               
            }
            catch
            {
                return false;
            }

        }


        public bool ClosePort()
        {
            try
            {
                serialport.Close();//关闭串口
                if (!serialport.IsOpen)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }


        }

        /// <summary>
        /// SerialPort raises DataReceived on a worker thread, and any exception in this handler is
        /// swallowed.
        /// </summary>
        private void Serialport_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try
            {
                if (serialport.IsOpen)
                {
                    byte[] readBuffers = new byte[1024];
                    serialport.Read(readBuffers, 0, readBuffers.Length);
                    // Anything still in the input buffer after this read is dropped, so each event
                    // handles at most one buffer.
                    serialport.DiscardInBuffer();
                    string RevString = System.Text.Encoding.ASCII.GetString(readBuffers);
                    RevString = RevString.Replace("\0", string.Empty);
                    RevString = RevString.Replace("\n", string.Empty);
                    RevString = RevString.Replace("\r", string.Empty);
                    RevString = RevString.Replace("?", string.Empty);
                    RevString = RevString.Replace("*", string.Empty);
                    // The 0x1D character becomes a space, so it separates values the way a comma
                    // does.
                    RevString = RevString.Replace("\x1D", " ");

                    // For example, "123, 456" passes and is used as is, while text containing
                    // letters returns without running a query.
                    if (!Regex.IsMatch(RevString, @"^[0-9,\s]+$"))
                    {
                        return;
                    }

                    DataTable dt = MySqlHelper.ExecuteDataTable("select * from tb_product where product69 in (" + RevString + ");");
                }

            }
            catch
            {

            }
           
        }

    }

}
