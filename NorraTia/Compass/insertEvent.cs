/*
 * Dialog that inserts or edits one event row of a DataGridView. The constructor only stores its
 * arguments. InsertEventLoad then sets every caption for CompassTest.languageIndex and fills the
 * fields, copying an existing row's values when editing. The OK button passes the grid, row index
 * and all field texts to a new CompassTest's insertPointEvent or editPointEvent and closes the
 * form.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace NorraTia.Compass
{
    public partial class insertEvent : Form
    {       
        /// <summary>
        /// Distance and reflection come from the caller because their text boxes are disabled in
        /// the designer, so the user cannot type them.
        /// </summary>
        private string reflection = "";
        private string distance = "";
        /// <summary>
        /// Row of grid passed on by Btn_yesClick, and read by InsertEventLoad when type is "2".
        /// </summary>
        private int index;
        private DataGridView grid;
        /// <summary>
        /// "1" inserts, "2" edits, and any other value makes OK just close the form.
        /// </summary>
        private string type = "";
        /// <summary>
        /// Only stores the arguments. InsertEventLoad reads them later, so when type is "2", idx
        /// must be a valid row of dataGrid.
        /// </summary>
        public insertEvent(string typ, DataGridView dataGrid, int idx, string dis, string reflct)
        {
            type = typ;
            index = idx;
            reflection = reflct;
            distance = dis;
            grid = dataGrid;
            InitializeComponent();
        }
        void Btn_yesClick(object sender, EventArgs e)
        {      
            // A new CompassTest(-1) is used here only to reach the insert or edit method. The
            // field texts, including combo texts in the active language, are passed in the same
            // order for both calls.
            var events = new CompassTest(-1);
            if (type == "1")
            {
                events.insertPointEvent(grid, index, txt_distance.Text, cb_events.Text, cb_edit.Text, txt_vgloss.Text, txt_loss.Text, txt_reflection.Text, txt_linkLoss.Text);
            }
            else if (type == "2")
            {
                events.editPointEvent(grid, index, txt_distance.Text, cb_events.Text, cb_edit.Text, txt_vgloss.Text, txt_loss.Text, txt_reflection.Text, txt_linkLoss.Text);
            }
            this.Close();
        }

        void InsertEventLoad(object sender, EventArgs e)
        {
            // For type "2", the reflection text set here is later replaced by cell 6 of the row.
            txt_distance.Text = distance;
            txt_reflection.Text = reflection;
            // Index 0 picks Chinese and 1 English in each pair; any other languageIndex throws
            // IndexOutOfRangeException.
            lb_avg_loss.Text = new string[] { "平均损耗", "AVG Loss" }[CompassTest.languageIndex];
            lb_distance.Text = new string[] { "距离", "Distance" }[CompassTest.languageIndex];
            lb_event_loss.Text = new string[] { "事件损耗", "Event Loss" }[CompassTest.languageIndex];
            lb_event_type.Text = new string[] { "事件类型", "Event Type" }[CompassTest.languageIndex];
            lb_link_loss.Text = new string[] { "链路损耗", "Link Loss" }[CompassTest.languageIndex];
            lb_modity_mode.Text = new string[] { "修改方法", "Modity Mode" }[CompassTest.languageIndex];
            lb_reflect_loss.Text = new string[] { "反射损耗", "Reflection Loss" }[CompassTest.languageIndex];
            cb_edit.Text = new string[] { "用户处理", "User Edit" }[CompassTest.languageIndex];
            // The item lists are replaced so the dropdown choices match the language of the text
            // set just above.
            if (CompassTest.languageIndex == 0) { cb_edit.Items.Clear(); cb_edit.Items.AddRange(new object[] { "用户处理", "无" } ); }
            if (CompassTest.languageIndex == 1) { cb_edit.Items.Clear(); cb_edit.Items.AddRange(new object[] { "User Edit","None"}); }
            cb_events.Text = new string[] { "反射事件", "Reflection Event" }[CompassTest.languageIndex];
            if (CompassTest.languageIndex == 0) { cb_events.Items.Clear(); cb_events.Items.AddRange(new object[] { "反射事件", "非反射事件", "结束事件"}); }
            if (CompassTest.languageIndex == 1) { cb_events.Items.Clear(); cb_events.Items.AddRange(new object[] { "Reflection Event", "Non-Reflection Event", "Finish Event" }); }
            btn_yes.Text = new string[] { "确定", "OK" }[CompassTest.languageIndex];
            this.Text = new string[] { "事件编辑", "Event Edit" }[CompassTest.languageIndex];
            if (type == "2")
            {
                // Cell 1 must hold "event-edit", for example "Reflection Event-User Edit", or
                // there is no parts[1]. It is split at its last '-', as "Non-Reflection Event" holds
                // one too. Cells 4 to 7 must not be null.
                string cell = grid.Rows[index].Cells[1].Value.ToString();
                string[] parts = { cell.Substring(0, cell.LastIndexOf('-')), cell.Substring(cell.LastIndexOf('-') + 1) };
                // Setting Text directly shows the cell value even when it is not among the current
                // items, such as a Chinese value while English is active.
                cb_events.Text = parts[0];
                cb_edit.Text = parts[1];
                // Cells 4 to 7 hold average, event, reflection and link loss, the order
                // Btn_yesClick passes back.
                txt_vgloss.Text = grid.Rows[index].Cells[4].Value.ToString();
                txt_loss.Text = grid.Rows[index].Cells[5].Value.ToString();
                txt_reflection.Text = grid.Rows[index].Cells[6].Value.ToString();
                txt_linkLoss.Text = grid.Rows[index].Cells[7].Value.ToString();
            }
        }
    }
}
