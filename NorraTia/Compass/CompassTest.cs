using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using NorraTia.Factorys;

namespace NorraTia.Compass
{
    /// <summary>
    /// Main window: the OTDR event table, with the event editor, the serial-port settings and the
    /// product list opened from its buttons.
    /// </summary>
    public class CompassTest : Form
    {
        /// <summary>
        /// 0 selects Chinese and 1 English; it indexes the two-element text arrays of every window.
        /// </summary>
        public static int languageIndex = 0;

        /// <summary>
        /// Port, baud rate, parity, data bits and stop bits, as SeriPortCfg stores them.
        /// </summary>
        public static string[] seriportCFG = new string[5];

        /// <summary>
        /// Slot 0 holds the size of the last KeyEvents block read, by either .sor reader.
        /// </summary>
        public static List<long> eventSize = odtr2sor.OTDRFiles.eventSize;

        private DataGridView dataGrid_events;
        private Button btn_insert;
        private Button btn_edit;
        private Button btn_seriport;
        private Button btn_products;

        /// <summary>
        /// language 0 or 1 sets languageIndex and builds the window. -1, as insertEvent passes,
        /// builds a bare instance that only serves insertPointEvent and editPointEvent: it holds no
        /// controls, and nothing is shown or started.
        /// </summary>
        public CompassTest(int language)
        {
            if (language < 0)
            {
                return;
            }
            languageIndex = language;
            InitializeComponent();
        }

        /// <summary>
        /// Inserts an event row at index; cell 1 holds "type-edit", which insertEvent splits again
        /// when the row is edited.
        /// </summary>
        public void insertPointEvent(DataGridView grid, int index, string distance, string eventType, string editMode, string avgLoss, string eventLoss, string reflection, string linkLoss)
        {
            grid.Rows.Insert(index, "", eventType + "-" + editMode, distance, "", avgLoss, eventLoss, reflection, linkLoss, "");
            for (int i = 0; i < grid.Rows.Count; i++)
            {
                grid.Rows[i].Cells[0].Value = (i + 1).ToString();
            }
        }

        /// <summary>
        /// Rewrites the row at index with the same fields as insertPointEvent; sn, segment and time
        /// stay as they are.
        /// </summary>
        public void editPointEvent(DataGridView grid, int index, string distance, string eventType, string editMode, string avgLoss, string eventLoss, string reflection, string linkLoss)
        {
            DataGridViewRow row = grid.Rows[index];
            row.Cells[1].Value = eventType + "-" + editMode;
            row.Cells[2].Value = distance;
            row.Cells[4].Value = avgLoss;
            row.Cells[5].Value = eventLoss;
            row.Cells[6].Value = reflection;
            row.Cells[7].Value = linkLoss;
        }

        private void btn_insert_Click(object sender, EventArgs e)
        {
            // The trace that would give the distance and reflection of a new event is not part of
            // this program, so the selected row's values are offered.
            DataGridViewRow row = dataGrid_events.CurrentRow;
            int index = row == null ? 0 : row.Index + 1;
            string distance = row == null ? "" : Convert.ToString(row.Cells[2].Value);
            string reflection = row == null ? "" : Convert.ToString(row.Cells[6].Value);
            new insertEvent("1", dataGrid_events, index, distance, reflection).ShowDialog(this);
        }

        private void btn_edit_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = dataGrid_events.CurrentRow;
            if (row == null)
            {
                return;
            }
            new insertEvent("2", dataGrid_events, row.Index, Convert.ToString(row.Cells[2].Value), Convert.ToString(row.Cells[6].Value)).ShowDialog(this);
        }

        private void btn_seriport_Click(object sender, EventArgs e)
        {
            SeriPortCfg cfg = new SeriPortCfg();
            cfg.cb_comport_slt.Items.AddRange(SerialPort.GetPortNames());
            cfg.ShowDialog(this);
        }

        private void btn_products_Click(object sender, EventArgs e)
        {
            new Products().Show(this);
        }

        private void CompassTest_Load(object sender, EventArgs e)
        {
            string[] headers = new string[][] {
                new string[] { "序号", "事件", "距离(m)", "段长(m)", "平均损耗(dB)", "事件损耗(dB)", "反射损耗(dB)", "链路损耗(dB)", "时间" },
                new string[] { "No.", "Event", "Distance(m)", "Segment(m)", "AVG Loss(dB)", "Event Loss(dB)", "Reflection Loss(dB)", "Link Loss(dB)", "Time" } }[languageIndex];
            for (int i = 0; i < headers.Length; i++)
            {
                dataGrid_events.Columns[i].HeaderText = headers[i];
            }
            btn_insert.Text = new string[] { "插入事件", "Insert Event" }[languageIndex];
            btn_edit.Text = new string[] { "编辑事件", "Edit Event" }[languageIndex];
            btn_seriport.Text = new string[] { "串口配置", "Serial Port" }[languageIndex];
            btn_products.Text = new string[] { "产品管理", "Products" }[languageIndex];
            this.Text = new string[] { "OTDR事件表", "OTDR Events" }[languageIndex];
        }

        private void InitializeComponent()
        {
            this.dataGrid_events = new DataGridView();
            this.btn_insert = new Button();
            this.btn_edit = new Button();
            this.btn_seriport = new Button();
            this.btn_products = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_events)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGrid_events
            // 
            this.dataGrid_events.AllowUserToAddRows = false;
            this.dataGrid_events.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGrid_events.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string name in new string[] { "sn", "event", "distance", "segment", "loss", "eventloss", "reflectloss", "linkloss", "time" })
            {
                this.dataGrid_events.Columns.Add(name, name);
            }
            this.dataGrid_events.Location = new Point(12, 12);
            this.dataGrid_events.MultiSelect = false;
            this.dataGrid_events.Name = "dataGrid_events";
            this.dataGrid_events.ReadOnly = true;
            this.dataGrid_events.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid_events.Size = new Size(860, 380);
            this.dataGrid_events.TabIndex = 0;
            // 
            // buttons
            // 
            Button[] buttons = { this.btn_insert, this.btn_edit, this.btn_seriport, this.btn_products };
            string[] names = { "btn_insert", "btn_edit", "btn_seriport", "btn_products" };
            for (int i = 0; i < buttons.Length; i++)
            {
                buttons[i].Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
                buttons[i].Location = new Point(12 + i * 130, 405);
                buttons[i].Name = names[i];
                buttons[i].Size = new Size(120, 35);
                buttons[i].TabIndex = i + 1;
                buttons[i].UseVisualStyleBackColor = true;
            }
            this.btn_insert.Click += new EventHandler(this.btn_insert_Click);
            this.btn_edit.Click += new EventHandler(this.btn_edit_Click);
            this.btn_seriport.Click += new EventHandler(this.btn_seriport_Click);
            this.btn_products.Click += new EventHandler(this.btn_products_Click);
            // 
            // CompassTest
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(884, 452);
            this.Controls.Add(this.dataGrid_events);
            this.Controls.AddRange(buttons);
            this.Name = "CompassTest";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.CompassTest_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_events)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
