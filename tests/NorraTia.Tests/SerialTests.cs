using System;
using System.Data;
using System.IO.Ports;
using System.Linq;
using Microsoft.Win32;
using NorraTia.Services;
using Xunit;

namespace NorraTia.Tests
{
    public class SerialTests
    {
        private const string SerialComm = @"Hardware\DeviceMap\SerialComm";

        [Fact]
        public void FramesCarryIdLengthBigEndianCommandPayloadAndAZeroSum()
        {
            SerialTxRx device = new SerialTxRx();
            byte[] frame = new byte[255];
            Assert.Equal(9, device.Protocol_wr(frame, new byte[] { 0x01, 0x08 }, 0x01E6, 2));
            Assert.Equal(new byte[] { 0x3C, 0x64, 0x07, 0x01, 0xE6, 0x01, 0x08 }, frame.Take(7));
            Assert.Equal(0x3E, frame[8]);
            Assert.Equal(0, frame.Take(8).Sum(b => b) % 256);

            // 0x0142 and 0x0144 go to ID 0x01; 0x0142 drops its payload.
            Assert.Equal(7, device.Protocol_wr(frame, new byte[] { 0x05, 0x18 }, 0x0142, 2));
            Assert.Equal(new byte[] { 0x3C, 0x01, 0x05, 0x01, 0x42 }, frame.Take(5));
            Assert.Equal(0, frame.Take(6).Sum(b => b) % 256);
            Assert.Equal(9, device.Protocol_wr(frame, new byte[] { 0x02, 0x03 }, 0x0144, 2));
            Assert.Equal(0x01, frame[1]);
        }

        [Fact]
        public void PortsComeFromTheRegistryAndNoneAnswersHere()
        {
            SerialTxRx device = new SerialTxRx();
            Registry.LocalMachine.DeleteSubKeyTree(SerialComm, false);
            try
            {
                Assert.Null(device.FindPorts());
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
                {
                    // An empty list is tried without opening anything.
                    Assert.Empty(Ui.AnswerMessageBoxes(() => Assert.False(device.InitPort())));
                    key.SetValue(@"\Device\Serial0", "/dev/ttyNorraTia0");
                }
                Assert.Equal(new[] { "/dev/ttyNorraTia0" }, device.FindPorts());
                Assert.Equal(new[] { "【错误提示】 串口初始化失败！" }, Ui.AnswerMessageBoxes(() => Assert.False(device.InitPort())));

                // A port that cannot be opened is passed over for the next one; only the last
                // one's failure is shown.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(SerialComm))
                {
                    key.SetValue(@"\Device\Serial1", "/dev/ttyNorraTia1");
                }
                Assert.Equal(new[] { "【错误提示】 串口初始化失败！" }, Ui.AnswerMessageBoxes(() => Assert.False(device.InitPort())));
                Assert.Equal(device.FindPorts().Last(), device.portScan.PortName);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(SerialComm, false);
            }
            // A frame for a closed port is dropped without a word.
            Assert.Empty(Ui.AnswerMessageBoxes(() => device.SerialPortWrite(new SerialPort(), new byte[] { 0x3C }, 1)));
        }

        [Fact]
        public void AnEarlierPowerReadingIsNotTakenForANewOne()
        {
            // A reading arrived for an earlier request; no device answers this one.
            SerialTxRx device = new SerialTxRx { OPM = true };
            byte[] reading = null;
            Assert.False(device.waveLengthAndChannelSettingRL(1310, 1, ref reading));
        }

        [Fact]
        public void ScannedCodesAreLookedUpInTheProductTable()
        {
            MySqlHelper.ExecuteDataTable("DELETE FROM tb_product; INSERT INTO tb_product (product69, productname) VALUES ('6901234567892', 'Cable'), ('6909876543210', 'Patch'), ('6900000000000', 'Box');");
            // The query SerialPorts builds from a scan of two codes.
            DataTable found = MySqlHelper.ExecuteDataTable("select * from tb_product where product69 in (6901234567892, 6909876543210);");
            Assert.Equal(new[] { "Cable", "Patch" }, found.Rows.Cast<DataRow>().Select(r => r["productname"]).OrderBy(n => n));
        }
    }
}
