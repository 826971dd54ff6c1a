/*
 * Drives a device over a serial port using a framed byte protocol. InitPort tries each port that
 * FindPorts lists, at 115200 baud with 8 data bits, no parity and one stop bit, and keeps the
 * first one that answers a query frame. Replies arrive in portScan_DataReceived, which parses them
 * into the shared flags and the data buffer. Senders build each frame with Protocol_wr, which
 * assembles txdata through Cmd_Action and Calculation_Sum_Check and copies it into pdata, then
 * write it with SerialPortWrite. Callers sleep for a fixed time after writing and then read the
 * flags, so a result counts only if the handler saw the reply within that wait.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace NorraTia.Services
{
    /// <summary>
    /// Holds one port together with the protocol state. The receive handler runs on the serial
    /// port's event thread, and the callers' methods run on their own threads, so the flags and
    /// buffers below are read on one thread and written on another.
    /// </summary>
    class SerialTxRx
    {
        /// <summary>
        /// Size of pdata and txdata. It also caps a frame, which is the payload plus seven bytes.
        /// </summary>
        private const int MAX_SENDBUFF = 255;
        public SerialPort portScan = new SerialPort();
        /// <summary>
        /// SOP and EOP mark the first and last byte of every frame, both sent and received.
        /// </summary>
        private byte SOP = 0x3C;
        /// <summary>
        /// Cmd_Action overwrites this before each frame.
        /// </summary>
        private byte ID = 0x64;
        private byte EOP = 0x3E;
        /// <summary>
        /// pdata holds the finished outgoing frame that Protocol_wr copies in. txdata is its
        /// scratch area, replaced with a fresh array after each frame.
        /// </summary>
        private volatile Byte[] pdata = new Byte[MAX_SENDBUFF];
        private volatile Byte[] txdata = new Byte[MAX_SENDBUFF];
        /// <summary>
        /// Running frame length while Protocol_wr and Cmd_Action build a frame; it is reset to 0
        /// afterwards.
        /// </summary>
        private volatile byte Snd_Len = 0;
        public byte[] Fdata = new byte[255];
        /// <summary>
        /// These four flags are set to true only by portScan_DataReceived. Senders clear or poll
        /// them around their sleeps.
        /// </summary>
        public bool lightSW = false;
        public bool waveSW = false;
        public bool OPM = false;
        public bool foundDevice = false;
        /// <summary>
        /// The last 16-byte reading taken from a 0x43 reply.
        /// </summary>
        private Byte[] data;
        /// <summary>
        /// waveLength and swOPM are stored by waveLengthAndChannelSettingRL and used when the
        /// handler answers a 0xE7 reply.
        /// </summary>
        private int waveLength;
        private int swOPM;

       /// <summary>
        /// 获取串口号
       /// </summary>
       /// <returns></returns>
        public List<string> FindPorts()
        {
            try
            {
                List<string> allPortName = new List<string>();
                RegistryKey Rkey = Registry.LocalMachine;//本地机子
                RegistryKey winkey;
                // Each value under this key maps a device name to a port name, and the loop
                // collects those port names.
                winkey = Rkey.OpenSubKey(@"Hardware\DeviceMap\SerialComm");//打开串口设备注册表项

                if (winkey != null)
                {
                    String[] allPort = winkey.GetValueNames();
                    allPortName.Clear();
                    foreach (String Port in allPort)
                    {
                        string PortVal = (string)(winkey.GetValue(Port));
                        allPortName.Add(PortVal);
                    }
                    return allPortName;
                }
                else
                {
                    // A null result reaches InitPort, where ToArray throws. The outer catch there
                    // then shows the error box and returns false.
                    return null;
                }
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 初始化串口
        /// </summary>
        public bool InitPort()
        {
            try {
                // Tries ports in registry order and keeps the first one that answers within 200
                // ms. A port that cannot be opened is passed over, unless it is the last. An empty
                // list returns false without opening a port.
                String[] result = FindPorts().ToArray();
                for (int i = 0; i < result.Length; i++)
                {
                    if (portScan.IsOpen)
                    {
                        portScan.Close();
                    }
                    portScan.BaudRate = 115200;//波特率设置
                    portScan.DataBits = 8;//数据位
                    portScan.Parity = Parity.None;//无奇偶校验位
                    portScan.StopBits = StopBits.One;//一个停止位
                    portScan.PortName = result[i];//串行通信端口名
                    try
                    {
                        portScan.Open();
                    }
                    catch (Exception) when (i < result.Length - 1)
                    {
                        continue;
                    }
                    // Removing before adding leaves exactly one subscription, however many times
                    // the loop or InitPort runs. Removing a handler that was never added does
                    // nothing.
                    portScan.DataReceived -= new System.IO.Ports.SerialDataReceivedEventHandler(portScan_DataReceived);
                    portScan.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(portScan_DataReceived);
                    if (portScan.IsOpen)
                    {
                        //查询设备
                        byte[] data1 = {SOP, 0x64, 0x05, 0x01, 0x40, 0x1A, EOP, 0x00, 0x00, 0x00, 0x00, 0x00};
                        // Cleared before the query so that only a 0x41 reply to this write can set
                        // it.
                        foundDevice = false;
                        portScan.Write(data1, 0, data1.Length);
                        Thread.Sleep(200);
                        if (foundDevice)
                        {
                            return true;
                        }
                        else
                        {
                            // A port that did not answer is closed, so the next iteration, or a
                            // later call, starts with a closed port.
                            portScan.Close();
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("【错误提示】 串口初始化失败！");
                return false;
            }
        }

        /// <summary>
        /// 数据接收
        /// </summary>
        private void portScan_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            try{
                int count = portScan.BytesToRead;
                string strLimitInfo = "";
                // Sized to ReadBufferSize, so the fixed offsets used below never index past the
                // array, even when fewer bytes arrived.
                byte[] recdata = new byte[portScan.ReadBufferSize];
                byte[] devicestr = new byte[8];
                if (portScan.Read(recdata, 0, count) > 0)
                {
                    // Anything still buffered after this read is thrown away. Each event is
                    // treated as at most one frame that starts at index 0.
                    portScan.DiscardInBuffer();//清除缓冲区的数据
                    if (recdata[0] == SOP)
                    {
                        if (recdata[3] == 0x01)
                        {
                            switch (recdata[4])
                            {
                                case 0x42:
                                    break;
                                case 0x44:
                                    break;
                                case 0x41:
                                    foundDevice = true;
                                    for (int i = 0; i < 4; i++)
                                    {
                                        devicestr[i] = recdata[5 + i];
                                        strLimitInfo += Convert.ToString(devicestr[i], 16);
                                    }
                                    break;
                                case 0xAB:
                                    for (int i = 0; i < 4; i++)
                                    {
                                        devicestr[i] = recdata[5 + i];
                                        strLimitInfo += Convert.ToString(devicestr[i], 16);
                                    }
                                    break;
                                case 0x43:
                                    // The reading is accepted only when EOP sits at index 22,
                                    // right after a 16-byte block at indices 5 to 20 and the
                                    // checksum at index 21.
                                    if (recdata[22] == EOP)
                                    {
                                        data = new Byte[16];
                                        for (int i = 0; i < 16; i++)
                                        {
                                            data[i] = recdata[5 + i];
                                        }
                                        OPM = true;
                                    }
                                    break;
                                case 0xE7:
                                    lightSW = true;
                                    byte[] lightdata = new Byte[9];
                                    // Answers with a 0x0144 frame built from the channel and
                                    // wavelength that waveLengthAndChannelSettingRL stored.
                                    lightdata[0] = (Byte)swOPM;
                                    lightdata[1] = (Byte)(waveLength + 1);
                                    lock (this)
                                    {
                                        // The lock keeps the build, write and buffer swap together
                                        // when a sender holds this object's lock.
                                        int txlightcnt = Protocol_wr(pdata, lightdata, 0x0144, 2);
                                        SerialPortWrite(portScan, pdata, txlightcnt);
                                        pdata = new Byte[MAX_SENDBUFF];
                                    }
                                    break;
                                case 0x45:
                                    waveSW = true;
                                    byte[] wavedata = new Byte[9];
                                    lock (this)
                                    {
                                        int txwavecnt = Protocol_wr(pdata, wavedata, 0x0142, 2);
                                        SerialPortWrite(portScan, pdata, txwavecnt);
                                        pdata = new Byte[MAX_SENDBUFF];
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
            }                     
        }


        /// <summary>
        /// 光源设置指令
        /// </summary>
        /// <param name="lightSwitch">光源开关：0为关，1为开</param>
        /// <param name="ch">低功率光源波长</param>
        /// <param name="function">查询类型：1为设备查询，2为断纤报警查询</param>
        public void commandSend(int lightSwitch ,int ch ,int function)
        {
            int txcnt;
            switch (function)
            {
                case 1:
                    // Function 1 sends command 0x0140 with no payload, which is the same device
                    // query as in InitPort.
                    txcnt = Protocol_wr(pdata, null, 0x0140, 0);
                    SerialPortWrite(portScan, pdata, txcnt);
                    break;
                case 2:
                    txcnt = Protocol_wr(pdata, null, 0x01AA, 0);
                    SerialPortWrite(portScan, pdata, txcnt);
                    break;
                default:
                    byte[] senddata = new Byte[9];
                    senddata[0] = (Byte)lightSwitch;
                    senddata[1] = 0x08;
                    // Cleared before the write so that the check after the 50 ms wait sees only a
                    // 0xE7 reply to this frame. Without that reply, no second frame is sent.
                    lightSW = false;
                    txcnt = Protocol_wr(pdata, senddata, 0x01E6, 2);
                    SerialPortWrite(portScan, pdata, txcnt);
                    Thread.Sleep(50);
                      if (lightSW == false)
                      {
                        return;
                    }
                    byte[] senddata1 = new Byte[9];
                    senddata1[0] = (Byte)ch;
                    // The second byte is lightSwitch plus one. For example, 0 gives 1 and 1 gives
                    // 2.
                    senddata1[1] = (Byte)(lightSwitch + 1);
                    txcnt = Protocol_wr(pdata, senddata1, 0x0144, 2);
                    SerialPortWrite(portScan, pdata, txcnt);
                    Thread.Sleep(50);
                    break;
            }
        }

        /// <summary>
        /// Returns true and sets RLdata only when a valid 0x43 reading arrives within 50 ms of the
        /// 0x01E6 frame. Otherwise RLdata is left as it was.
        /// </summary>
        public bool waveLengthAndChannelSettingRL(int waveLen, int channel, ref byte[] RLdata)
        {
            waveLength = waveLen;
            swOPM = channel;
            // A reading counts only if it arrives after this request.
            OPM = false;
            byte[] senddata = new Byte[9];
            senddata[0] = (Byte)waveLen;
            senddata[1] = 0x18;
            //波长设置(RL)
            lock (this)
            {
                int txocpcnt = Protocol_wr(pdata, senddata, 0x01E6, 2);
                SerialPortWrite(portScan, pdata, txocpcnt);
                pdata = new Byte[MAX_SENDBUFF];
            }
            Thread.Sleep(50);
            // Copies data into Fdata on a separate thread, and only if OPM is already set when
            // that thread runs.
            Thread backData = new Thread(BackData)
            { IsBackground=true};
            backData.Start();
           
            if (OPM == true)
            {
                RLdata = data;
                return true;
            }
            else
            {

                return false;
            }
        }

        public void SerialPortWrite(SerialPort sp, byte[] data, int cnt)
        {
            // Writing to a closed port does nothing and reports nothing to the caller.
            if (!sp.IsOpen) //如果串口没有打开；i.e.Port not Open!
            {
                return; //do oneting
            }
            try
            {
                sp.Write(data, 0, cnt);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
            }
        }


        /// <summary>
        ///回送数据
        /// </summary>
        private void BackData()
        {
            if (OPM == true)
            {
                Fdata = data;
            }
        }
        /// <summary>
        /// Builds one frame in tx and returns its length. For example, cmd 0x01E6 with swlen 2
        /// gives 3C 64 07 01 E6 d0 d1 checksum 3E, which is 9 bytes. With no payload the frame is 7
        /// bytes.
        /// </summary>
        public int Protocol_wr(byte[] tx,byte[] data ,ushort cmd ,int swlen)
        {
            byte[] query = BitConverter.GetBytes(cmd);
            // GetBytes is little-endian on the usual platforms, so reversing puts the high byte
            // first. For example, 0x0144 becomes 01 44.
            Array.Reverse(query); //协议为大端模式，i.e.Bigendian
            Snd_Len = 0;
            // For command 0x0142 the payload is skipped, so that frame is always 7 bytes whatever
            // data is passed in.
            if (cmd != 0x0142)
            {
                if (data != null)
                {
                    for (int i = 0; i < swlen; i++)
                    {
                        // The payload starts at index 5, after SOP, ID, the length byte and the
                        // two command bytes.
                        txdata[5 + Snd_Len++] = data[i];
                    }
                }
            }
            Cmd_Action(query);
            int cnt = Snd_Len;
            for (int i = 0; i < cnt; i++)
            {
                tx[i] = txdata[i];
            }
            Snd_Len = 0;
            txdata = new byte[MAX_SENDBUFF];
            return cnt;
        }

        public void Cmd_Action(byte[] cmd)
        {
            // Commands whose low byte is 0x42 or 0x44 are sent with ID 0x01. All others use 0x64.
            if (cmd[1] == 0x42 || cmd[1] == 0x44)
            {
                ID = 0x01;
            }
            else
            {
                ID = 0x64;
            }
            txdata[0] = SOP;
            txdata[1] = ID;
            Array.Copy(cmd, 0, txdata, 3, 2);
            Snd_Len+=5;
            // The length byte counts the header and the payload, but not the checksum or EOP. For
            // example, a 2-byte payload gives 7.
            txdata[2] = Snd_Len;//flash length
            txdata[Snd_Len] = Calculation_Sum_Check(txdata, Snd_Len);
            Snd_Len++;
            txdata[Snd_Len++] = EOP;
        }      

        /// <summary>
        /// Returns the two's complement of the byte sum, so all bytes up to and including the
        /// checksum add to 0 mod 256. For example, 3C+64+05+01+40 = E6, which gives 1A, as in
        /// InitPort's query.
        /// </summary>
        public byte Calculation_Sum_Check(byte[] data ,int num) //求和
        {
            byte sum = 0;
            for (int i = 0; i < num; i++)
            {
                sum = (byte)(sum + data[i]);
            }
            sum = (byte)(~sum + 1);
            return sum;
        }

        public void OPMsend(int channel,ref byte[] datas)
        {
            byte[] senddata = new Byte[32];
            senddata[0] = (Byte)channel;
            senddata[1] = 0x18;
            int txopmcnt = Protocol_wr(pdata, senddata, 0x0142, 2);
            SerialPortWrite(portScan, pdata, txopmcnt);
            Thread.Sleep(50);
            // When no reading arrived within 50 ms, datas keeps its previous value. Clearing OPM
            // makes the same reading count only once.
            if (OPM == true)
            {
                datas = data;
                OPM = false;
            }
        }
    }
}
