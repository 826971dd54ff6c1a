/*
 * Shows a serial-port settings form whose button copies the port, baud rate, parity, data-bit and
 * stop-bit box texts, unparsed, into CompassTest.seriportCFG slots 0 to 4 and closes.
 */
using System;
using System.Windows.Forms;

namespace NorraTia.Compass
{
	public partial class SeriPortCfg : Form
    {
        public  SeriPortCfg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Whatever the boxes hold is stored as typed, even text not in their lists.
        /// </summary>
        void Btn_change_seriportClick(object sender, EventArgs e)
        {
            CompassTest.seriportCFG[0] = cb_comport_slt.Text;
            CompassTest.seriportCFG[1] = cb_baudrate_slt.Text;
            CompassTest.seriportCFG[2] = cb_oddeven_slt.Text;
            CompassTest.seriportCFG[3] = cb_datacount_slt.Text;
            CompassTest.seriportCFG[4] = cb_stop_bit.Text;
            this.Close();
        }
        private void SeriPortCfg_FormClosed(object sender, FormClosedEventArgs e)
        {

        }
       
    }
}
