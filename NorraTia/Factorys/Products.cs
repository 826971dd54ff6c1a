/*
 * Keeps product records in the tb_goods SQLite table behind a WinForms window: on load it fills
 * the grid with every row, the save button inserts or updates a product keyed by goodsid, the
 * delete button removes by goodsid or by the grid selection, and Enter or Ctrl in the ID or name
 * box narrows the grid to exact matches. All SQL is built by string concatenation, with text
 * values passed through Escape first. Reader columns 1 to 5 map to grid cells 0 to 4, so the
 * table's first column, id, is never shown. The grid is not bound to the table, so after each
 * change it is cleared by hand and refilled with loadData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorraTia.Services;
using NorraTia.Properties;
using System.Data.SQLite;

namespace NorraTia.Factorys
{
    public class Products : Form
    {
        /// <summary>
        /// Database handle from SQLite.getInstance(); it serves every select, scalar and query call
        /// in this form.
        /// </summary>
        private SQLite db = SQLite.getInstance();

        public Products()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' SQL literal, for example
        /// it's becomes it''s; null becomes an empty string.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Save handler, wired to btn_save. It updates the row if the goodsid already exists and
        /// inserts one otherwise.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                string goodsid = txt_productID.Text.Trim();
                string goodsname = txt_productName.Text.Trim();
                string goodsclass = txt_productType.Text.Trim();
                string goodsline = txt_productLine.Text.Trim();
                // The time is stored as text in the current culture's format and shown unchanged
                // in the grid's fifth column.
                string time = DateTime.Now.ToString();

                // COUNT(*) alone decides between update and insert; a result of 0 or null takes
                // the insert path.
                object obj = db.scalar("SELECT COUNT(*) FROM tb_goods WHERE goodsid='" + Escape(goodsid) + "'");
                if (obj != null && Convert.ToInt16(obj) > 0)
                {
                    // id stays 0 if no row is read. If several rows share the goodsid, the loop
                    // keeps the last id, and only that row is updated.
                    int id = 0;
                    // 已存在，那么更新
                    SQLiteDataReader rdr = db.select("SELECT id FROM tb_goods WHERE goodsid='" + Escape(goodsid) + "'");
                    if (rdr != null && rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            if (rdr[0] != null)
                            {
                                id = Convert.ToInt32(rdr[0]);
                            }
                        }
                    }
                    // Matches on the id found above; goodsid is rewritten with the same value it
                    // was looked up by.
                    db.query("UPDATE tb_goods SET  goodsid='" + Escape(goodsid) + "',goodsname='" + Escape(goodsname) + "', goodsclass='" + Escape(goodsclass) + "', goodsLine='" + Escape(goodsline) + "',time='" + Escape(time) + "' WHERE id='" + id + "';");
                }
                else
                {
                    // There is no column list, so the six values must follow the table's column
                    // order: id (NULL), goodsid, goodsname, goodsclass, goodsLine, time.
                    db.query("INSERT INTO tb_goods VALUES (NULL, '" + Escape(goodsid) + "','" + Escape(goodsname) + "', '" + Escape(goodsclass) + "','" + Escape(goodsline) + "','" + Escape(time) + "')");
                }
                MessageBox.Show("数据保存成功！");
                // The first Clear empties the grid and drops RowCount to 0, so the loop ends after
                // one pass. This must happen before loadData, which appends rows rather than
                // replacing them.
                for (int i = 0; i < dataGrid_goods.RowCount; i++)
                {
                    dataGrid_goods.Rows.Clear();
                }
                loadData();
            }
            catch (Exception ex)
            {
                // Any database or conversion error is shown as the full exception text, and the
                // grid is left unchanged.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// /加载数据
        /// </summary>
        private void loadData()
        {
            // Appends every table row without clearing first, so callers must empty the grid
            // beforehand or rows appear twice. Products_Load is the only caller that starts from
            // an empty grid.
            SQLiteDataReader rdr = db.select("SELECT * FROM tb_goods ");
            if (rdr != null && rdr.HasRows)
            {
                while (rdr.Read())
                {
                    if (rdr != null)
                    {
                        int index = dataGrid_goods.Rows.Add();
                        dataGrid_goods.Rows[index].Cells[0].Value = rdr[1].ToString();
                        dataGrid_goods.Rows[index].Cells[1].Value = rdr[2].ToString();
                        dataGrid_goods.Rows[index].Cells[2].Value = rdr[3].ToString();
                        dataGrid_goods.Rows[index].Cells[3].Value = rdr[4].ToString();
                        dataGrid_goods.Rows[index].Cells[4].Value = rdr[5].ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Attaches the search label to the ID box, then does the first fill of the grid.
        /// </summary>
        private void Products_Load(object sender, EventArgs e)
        {
            TextBoxSearch(txt_productID);
            
            loadData();
        }

        /// <summary>
        /// Copies cells 0 to 3 of the double-clicked row into the text boxes, so a later save
        /// updates that product. A header click has RowIndex -1, matches no row, and does nothing.
        /// </summary>
        private void dataGrid_goods_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            for (int i = 0; i < dataGrid_goods.RowCount; i++)
            {
                if (e.RowIndex == dataGrid_goods.Rows[i].Index)
                {
                    // AllowUserToAddRows is false, so there is no blank new row whose null cell
                    // Value would reach ToString here.
                    txt_productID.Text = dataGrid_goods.Rows[e.RowIndex].Cells[0].Value.ToString();
                    txt_productName.Text = dataGrid_goods.Rows[e.RowIndex].Cells[1].Value.ToString();
                    txt_productType.Text = dataGrid_goods.Rows[e.RowIndex].Cells[2].Value.ToString();
                    txt_productLine.Text = dataGrid_goods.Rows[e.RowIndex].Cells[3].Value.ToString();
                }
            }
        }
        /// <summary>
        /// 删除ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btn_delete_Click(object sender, EventArgs e)
        {
            string goodsid = txt_productID.Text.Trim();

            // Multi-select mode ignores the text boxes. It deletes by each selected row's goodsid,
            // which removes every table row sharing that goodsid.
            if(cb_selectDel.Checked)
            {
                for (int i = 0; i < dataGrid_goods.RowCount; i++)
                {
                     if (dataGrid_goods.Rows[i].Selected)
                     {
                         string goodsid1 = dataGrid_goods.Rows[i].Cells[0].Value.ToString();
                         db.query("delete from tb_goods WHERE goodsid='" + Escape(goodsid1) + "';");
                     }
                }

                for (int gn = 0; gn < dataGrid_goods.RowCount; gn++)
                {
                    dataGrid_goods.Rows.Clear();
                }
                loadData();
            }
            else
            {
                // Both ID and name must be filled in, although only the ID is used in the lookup
                // below.
                if (string.IsNullOrEmpty(txt_productID.Text) || string.IsNullOrEmpty(txt_productName.Text))
                {
                    MessageBox.Show("没有输入产品名称或ID号信息！");
                    return;
                }
                object obj = db.scalar("SELECT COUNT(*) FROM tb_goods WHERE goodsid='" + Escape(goodsid) + "'");
                // 已存在
                if (obj != null && Convert.ToInt16(obj) > 0)
                {
                    int id = 0;
                    SQLiteDataReader rdr = db.select("SELECT id FROM tb_goods WHERE goodsid='" + Escape(goodsid) + "'");
                    if (rdr != null && rdr.HasRows)
                    {
                        while (rdr.Read())
                        {
                            if (rdr[0] != null)
                            {
                                id = Convert.ToInt32(rdr[0]);
                            }
                        }
                    }
                    // As in save, only the row with the last id read is deleted.
                    db.query("delete from tb_goods WHERE id='" + id + "';");
                    for (int gn = 0; gn < dataGrid_goods.RowCount; gn++)
                    {
                        dataGrid_goods.Rows.Clear();
                    }
                    // The text boxes are emptied so the deleted product no longer sits in the form
                    // before the grid is refilled.
                    txt_productName.Text = "";
                    txt_productID.Text = "";
                    txt_productLine.Text = "";
                    txt_productType.Text = "";
                    loadData();
                    MessageBox.Show("该产品删除！");
                }
                else
                {
                    MessageBox.Show("没有找到该产品信息！");
                }
            }

         }

        private void txt_productID_KeyUp(object sender, KeyEventArgs e)
        {
            // Runs when the Ctrl key or Enter is released in the ID box.
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Return)
            {
                Search();
            }
        }

        /// <summary>
        /// Exact match on the untrimmed ID text. The grid and text boxes change only when at least
        /// one row matches; with no match nothing happens and no message is shown.
        /// </summary>
        private void Search()
        {
            if (string.IsNullOrEmpty(txt_productID.Text))
            {
                MessageBox.Show("产品ID不能为空！");
                return;
            }
            // Selects the columns explicitly in the same order as SELECT *, so indexes 1 to 5 fill
            // cells 0 to 4 just as in loadData.
            SQLiteDataReader rdr = db.select("SELECT id,goodsid,goodsname,goodsclass,goodsLine,time FROM tb_goods WHERE  goodsid='" + Escape(txt_productID.Text) + "'");
            if (rdr != null && rdr.HasRows)
            {
                for (int i = 0; i < dataGrid_goods.RowCount; i++)
                {
                    dataGrid_goods.Rows.Clear();
                }
                while (rdr.Read())
                {
                    if (rdr != null)
                    {
                        int index = dataGrid_goods.Rows.Add();
                        dataGrid_goods.Rows[index].Cells[0].Value = rdr[1].ToString();
                        dataGrid_goods.Rows[index].Cells[1].Value = rdr[2].ToString();
                        dataGrid_goods.Rows[index].Cells[2].Value = rdr[3].ToString();
                        dataGrid_goods.Rows[index].Cells[3].Value = rdr[4].ToString();
                        dataGrid_goods.Rows[index].Cells[4].Value = rdr[5].ToString();
                    }
                }
                txt_productName.Text = "";
                txt_productID.Text = "";
                txt_productLine.Text = "";
                txt_productType.Text = "";
            }
        }


        /// <summary>
        /// 搜索功能
        /// </summary>
        /// <param name="tb"></param>
        public void TextBoxSearch(TextBox tb)
        {
            // Overlays a label acting as a button on the right edge of tb and links the two
            // through their Tag properties, which Tb_SizeChanged relies on. tb must already have a
            // parent. For txt_productID at (133, 42), 162 wide and 21 high, the label lands at x =
            // 133 + 162 - 40 = 255, y = 42, size 40 by 21.
            Label lblOpen = new Label();
            lblOpen.BackColor = Color.White;
            lblOpen.BorderStyle = BorderStyle.FixedSingle;
            lblOpen.Text = "查询";
            lblOpen.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            lblOpen.Tag = tb;
            tb.Tag = lblOpen;
            // Clicking the label runs the same Search as pressing Enter in the box.
            lblOpen.Click += new EventHandler(Search_Click);
            //UI效果: Button
            lblOpen.MouseEnter += new EventHandler(LblOpen_MouseEnter);
            lblOpen.MouseLeave += new EventHandler(LblOpen_MouseLeave);
            //位置切换
            tb.SizeChanged += new EventHandler(Tb_SizeChanged);
            lblOpen.Size = new System.Drawing.Size(40, tb.Height);
            lblOpen.Location = new Point(tb.Left + tb.Width - lblOpen.Width, tb.Top);
            tb.Parent.Controls.Add(lblOpen);
            // Keeps the label drawn above the text box it overlaps.
            lblOpen.BringToFront();
        }

        private void Search_Click(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// Re-anchors the label to tb's right edge whenever tb is resized, using a width of 50
        /// rather than the initial 40. If tb.Tag is not a Label, the resulting error goes to the
        /// console only.
        /// </summary>
        private static void Tb_SizeChanged(object sender, EventArgs e)
        {
            try
            {
                TextBox tb = sender as TextBox;
                Label lbl = tb.Tag as Label;
                lbl.Size = new System.Drawing.Size(50, tb.Height);
                lbl.Location = new Point(tb.Left + tb.Width - lbl.Width, tb.Top);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Restores the white background that TextBoxSearch gave the label.
        /// </summary>
        private static void LblOpen_MouseLeave(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            lbl.BackColor = Color.White;
        }

        /// <summary>
        /// Hover highlight that makes the label look like a button.
        /// </summary>
        private static void LblOpen_MouseEnter(object sender, EventArgs e)
        {
            Label lbl = sender as Label;
            lbl.BackColor = Color.LightGray;
        }

        /// <summary>
        /// The same filter as Search, but on an exact goodsname with no empty check; an empty box
        /// matches only rows whose goodsname is an empty string.
        /// </summary>
        private void txt_productName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Return)
            {
                SQLiteDataReader rdr = db.select("SELECT id,goodsid,goodsname,goodsclass,goodsLine,time FROM tb_goods WHERE  goodsname='" + Escape(txt_productName.Text) + "'");
                if (rdr != null && rdr.HasRows)
                {
                    for (int i = 0; i < dataGrid_goods.RowCount; i++)
                    {
                        dataGrid_goods.Rows.Clear();
                    }
                    while (rdr.Read())
                    {
                        if (rdr != null)
                        {
                            int index = dataGrid_goods.Rows.Add();
                            dataGrid_goods.Rows[index].Cells[0].Value = rdr[1].ToString();
                            dataGrid_goods.Rows[index].Cells[1].Value = rdr[2].ToString();
                            dataGrid_goods.Rows[index].Cells[2].Value = rdr[3].ToString();
                            dataGrid_goods.Rows[index].Cells[3].Value = rdr[4].ToString();
                            dataGrid_goods.Rows[index].Cells[4].Value = rdr[5].ToString();
                        }
                    }
                    txt_productName.Text = "";
                    txt_productID.Text = "";
                    txt_productLine.Text = "";
                    txt_productType.Text = "";
                }
            }
        }

        /// <summary>
        /// Disposed in Dispose; InitializeComponent never assigns it, so it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires every handler: btn_save to button1_Click, btn_delete, both
        /// KeyUp handlers, CellDoubleClick and Load. The grid's column order here fixes the cell
        /// indexes used throughout the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox goods_info;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Products));
            this.txt_productID = new System.Windows.Forms.TextBox();
            this.txt_productLine = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txt_productName = new System.Windows.Forms.TextBox();
            this.txt_productType = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cb_selectDel = new System.Windows.Forms.CheckBox();
            this.btn_delete = new System.Windows.Forms.Button();
            this.btn_save = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label27 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dataGrid_goods = new System.Windows.Forms.DataGridView();
            this.goodsid = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsclass = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.goodsLine = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.time = new System.Windows.Forms.DataGridViewTextBoxColumn();
            goods_info = new System.Windows.Forms.GroupBox();
            goods_info.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_goods)).BeginInit();
            this.SuspendLayout();
            // 
            // goods_info
            // 
            goods_info.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            goods_info.Controls.Add(this.txt_productID);
            goods_info.Controls.Add(this.txt_productLine);
            goods_info.Controls.Add(this.label22);
            goods_info.Controls.Add(this.txt_productName);
            goods_info.Controls.Add(this.txt_productType);
            goods_info.Controls.Add(this.label28);
            goods_info.Controls.Add(this.groupBox1);
            goods_info.Controls.Add(this.groupBox3);
            goods_info.Location = new System.Drawing.Point(12, 12);
            goods_info.Name = "goods_info";
            goods_info.Size = new System.Drawing.Size(986, 144);
            goods_info.TabIndex = 0;
            goods_info.TabStop = false;
            goods_info.Text = "产品信息";
            // 
            // txt_productID
            // 
            this.txt_productID.BackColor = System.Drawing.SystemColors.Control;
            this.txt_productID.Location = new System.Drawing.Point(133, 42);
            this.txt_productID.Name = "txt_productID";
            this.txt_productID.Size = new System.Drawing.Size(162, 21);
            this.txt_productID.TabIndex = 0;
            this.txt_productID.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_productID_KeyUp);
            // 
            // txt_productLine
            // 
            this.txt_productLine.BackColor = System.Drawing.SystemColors.Control;
            this.txt_productLine.Location = new System.Drawing.Point(421, 84);
            this.txt_productLine.Name = "txt_productLine";
            this.txt_productLine.Size = new System.Drawing.Size(161, 21);
            this.txt_productLine.TabIndex = 45;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(339, 90);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(65, 12);
            this.label22.TabIndex = 44;
            this.label22.Text = "产品线别：";
            // 
            // txt_productName
            // 
            this.txt_productName.BackColor = System.Drawing.SystemColors.Control;
            this.txt_productName.Location = new System.Drawing.Point(133, 77);
            this.txt_productName.Name = "txt_productName";
            this.txt_productName.Size = new System.Drawing.Size(162, 21);
            this.txt_productName.TabIndex = 43;
            this.txt_productName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txt_productName_KeyUp);
            // 
            // txt_productType
            // 
            this.txt_productType.BackColor = System.Drawing.SystemColors.Control;
            this.txt_productType.Location = new System.Drawing.Point(420, 45);
            this.txt_productType.Name = "txt_productType";
            this.txt_productType.Size = new System.Drawing.Size(162, 21);
            this.txt_productType.TabIndex = 41;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(339, 51);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 40;
            this.label28.Text = "产品类别：";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.cb_selectDel);
            this.groupBox1.Controls.Add(this.btn_delete);
            this.groupBox1.Controls.Add(this.btn_save);
            this.groupBox1.Location = new System.Drawing.Point(681, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(295, 124);
            this.groupBox1.TabIndex = 49;
            this.groupBox1.TabStop = false;
            // 
            // cb_selectDel
            // 
            this.cb_selectDel.AutoSize = true;
            this.cb_selectDel.Location = new System.Drawing.Point(16, 56);
            this.cb_selectDel.Name = "cb_selectDel";
            this.cb_selectDel.Size = new System.Drawing.Size(72, 16);
            this.cb_selectDel.TabIndex = 57;
            this.cb_selectDel.Text = "多选删除";
            this.cb_selectDel.UseVisualStyleBackColor = true;
            // 
            // btn_delete
            // 
            this.btn_delete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_delete.BackColor = System.Drawing.SystemColors.Control;
            this.btn_delete.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btn_delete.Image = global::NorraTia.Properties.Resources.cancel_24px_1228979_easyicon_net;
            this.btn_delete.Location = new System.Drawing.Point(104, 40);
            this.btn_delete.Name = "btn_delete";
            this.btn_delete.Size = new System.Drawing.Size(85, 45);
            this.btn_delete.TabIndex = 56;
            this.btn_delete.Text = "删除";
            this.btn_delete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_delete.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_delete.UseCompatibleTextRendering = true;
            this.btn_delete.UseVisualStyleBackColor = false;
            this.btn_delete.Click += new System.EventHandler(this.btn_delete_Click);
            // 
            // btn_save
            // 
            this.btn_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_save.Image = global::NorraTia.Properties.Resources.checked_24px_1228981_easyicon_net;
            this.btn_save.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btn_save.Location = new System.Drawing.Point(204, 40);
            this.btn_save.Name = "btn_save";
            this.btn_save.Size = new System.Drawing.Size(85, 45);
            this.btn_save.TabIndex = 48;
            this.btn_save.Text = "保存";
            this.btn_save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btn_save.UseVisualStyleBackColor = true;
            this.btn_save.Click += new System.EventHandler(this.button1_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.label27);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Location = new System.Drawing.Point(17, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(646, 124);
            this.groupBox3.TabIndex = 50;
            this.groupBox3.TabStop = false;
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(35, 67);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(65, 12);
            this.label27.TabIndex = 42;
            this.label27.Text = "产品名称：";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(11, 32);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(101, 12);
            this.label21.TabIndex = 46;
            this.label21.Text = "产品编号(料号)：";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.dataGrid_goods);
            this.groupBox2.Location = new System.Drawing.Point(12, 162);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(986, 556);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "列表";
            // 
            // dataGrid_goods
            // 
            this.dataGrid_goods.AllowUserToAddRows = false;
            this.dataGrid_goods.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGrid_goods.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.dataGrid_goods.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGrid_goods.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.goodsid,
            this.goodsname,
            this.goodsclass,
            this.goodsLine,
            this.time});
            this.dataGrid_goods.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGrid_goods.Location = new System.Drawing.Point(3, 17);
            this.dataGrid_goods.Name = "dataGrid_goods";
            this.dataGrid_goods.RowTemplate.Height = 23;
            this.dataGrid_goods.Size = new System.Drawing.Size(980, 536);
            this.dataGrid_goods.TabIndex = 0;
            this.dataGrid_goods.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGrid_goods_CellDoubleClick);
            // 
            // goodsid
            // 
            this.goodsid.HeaderText = "产品编号";
            this.goodsid.Name = "goodsid";
            // 
            // goodsname
            // 
            this.goodsname.HeaderText = "产品名称";
            this.goodsname.Name = "goodsname";
            // 
            // goodsclass
            // 
            this.goodsclass.HeaderText = "产品类别";
            this.goodsclass.Name = "goodsclass";
            // 
            // goodsLine
            // 
            this.goodsLine.HeaderText = "产品线别";
            this.goodsLine.Name = "goodsLine";
            // 
            // time
            // 
            this.time.HeaderText = "日期";
            this.time.Name = "time";
            // 
            // Products
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SkyBlue;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(goods_info);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Products";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "产品管理";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.Products_Load);
            goods_info.ResumeLayout(false);
            goods_info.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid_goods)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txt_productID;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txt_productLine;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txt_productName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox txt_productType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.DataGridView dataGrid_goods;
        private System.Windows.Forms.Button btn_save;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsid;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsname;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsclass;
        private System.Windows.Forms.DataGridViewTextBoxColumn goodsLine;
        private System.Windows.Forms.DataGridViewTextBoxColumn time;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btn_delete;
        private System.Windows.Forms.CheckBox cb_selectDel;
    }
}
