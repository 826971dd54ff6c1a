/*
 * Tests run the product list window against tb_goods in the test database. The constructor resets
 * the table to three rows (A1, B2, D4), opens the main window and clicks its products button to
 * reach the Products form and its grid. Each test fills the four text boxes, clicks buttons or
 * raises protected handlers through Ui.Raise, and captures message box texts with
 * Ui.AnswerMessageBoxes. Results are checked both in the grid's codes and in the table itself
 * through TestDb.Program.scalar.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using NorraTia.Compass;
using NorraTia.Factorys;
using Xunit;

namespace NorraTia.Tests
{
    public class ProductsTests : IDisposable
    {
        private readonly Products form;
        private readonly DataGridView grid;

        public ProductsTests()
        {
            // Clearing first gives every test the same three rows, whatever an earlier test saved
            // or deleted.
            TestDb.Program.query("DELETE FROM tb_goods");
            TestDb.Program.query("INSERT INTO tb_goods VALUES (NULL, 'A1', 'Cable', 'Fibre', 'L1', 't'), (NULL, 'B2', 'Patch', 'Cord', 'L2', 't'), (NULL, 'D4', 'Box', '', '', 't')");
            // The product list opens from the main window.
            CompassTest main = new CompassTest(0);
            main.Show();
            Ui.Get<Button>(main, "btn_products").PerformClick();
            // Single fails the setup if the click opened no Products window or more than one.
            form = Application.OpenForms.OfType<Products>().Single();
            grid = Ui.Get<DataGridView>(form, "dataGrid_goods");
        }

        public void Dispose()
        {
            Ui.CloseAll();
        }

        [Fact]
        public void SaveInsertsANewCodeAndUpdatesAnExistingOne()
        {
            Assert.Equal(3, grid.Rows.Count);
            // The quotes in code and name check that saving handles a single quote; the lookup
            // below doubles it as SQL requires.
            Fill("C'3", "O'Neil cord", "Cord", "L3");
            // Saving a new code shows exactly one message box and adds the row to the grid as well
            // as the table.
            Assert.Equal(new[] { "数据保存成功！" }, Ui.AnswerMessageBoxes(() => Ui.Get<Button>(form, "btn_save").PerformClick()));
            Assert.Equal("O'Neil cord", TestDb.Program.scalar("SELECT goodsname FROM tb_goods WHERE goodsid='C''3'"));
            Assert.Equal(4, grid.Rows.Count);

            // Marking the time 'old' lets the test see that an update rewrites it.
            TestDb.Program.query("UPDATE tb_goods SET time='old' WHERE goodsid='A1'");
            Fill("A1", "Cable 2", "Fibre", "L9");
            Ui.AnswerMessageBoxes(() => Ui.Get<Button>(form, "btn_save").PerformClick());
            // The count stays at 4 because the existing A1 is updated in place, not inserted
            // again.
            Assert.Equal(4L, TestDb.Program.scalar("SELECT COUNT(*) FROM tb_goods"));
            Assert.Equal("Cable 2|L9", TestDb.Program.scalar("SELECT goodsname || '|' || goodsLine FROM tb_goods WHERE goodsid='A1'"));
            Assert.NotEqual("old", TestDb.Program.scalar("SELECT time FROM tb_goods WHERE goodsid='A1'"));
        }

        [Fact]
        public void SearchesByCodeAndByNameAndFillsTheBoxesFromARow()
        {
            TextBox code = Ui.Get<TextBox>(form, "txt_productID");
            code.Text = "B2";
            // Releasing Return in the code box searches, narrows the grid to B2 and clears the
            // box.
            Ui.Raise(code, "OnKeyUp", new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "B2" }, Codes());
            Assert.Equal("", code.Text);

            // The 查询 label drawn over the code box searches too.
            code.Text = "A1";
            Label search = code.Parent.Controls.OfType<Label>().Single(l => l.Text == "查询");
            Ui.Raise(search, "OnClick", EventArgs.Empty);
            Assert.Equal(new[] { "A1" }, Codes());

            // The label search cleared the box as well, so clicking it again finds no code and
            // shows the empty-ID message.
            Assert.Equal(new[] { "产品ID不能为空！" }, Ui.AnswerMessageBoxes(() => Ui.Raise(search, "OnClick", EventArgs.Empty)));

            TextBox name = Ui.Get<TextBox>(form, "txt_productName");
            name.Text = "Patch";
            Ui.Raise(name, "OnKeyUp", new KeyEventArgs(Keys.Return));
            Assert.Equal(new[] { "B2" }, Codes());

            // Double-clicking row 0 copies that row's code, name, type and line into the four
            // boxes.
            Ui.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(0, 0));
            Assert.Equal(new[] { "B2", "Patch", "Cord", "L2" }, new[] { code.Text, name.Text, Ui.Get<TextBox>(form, "txt_productType").Text, Ui.Get<TextBox>(form, "txt_productLine").Text });
        }

        [Fact]
        public void DeletesByCodeOrTheSelectedRows()
        {
            Button delete = Ui.Get<Button>(form, "btn_delete");
            // A code without a name is refused before any lookup; Z9 with a name is looked up and
            // not found; A1 with its own name is deleted.
            Fill("A1", "", "", "");
            Assert.Equal(new[] { "没有输入产品名称或ID号信息！" }, Ui.AnswerMessageBoxes(delete.PerformClick));
            Fill("Z9", "Nothing", "", "");
            Assert.Equal(new[] { "没有找到该产品信息！" }, Ui.AnswerMessageBoxes(delete.PerformClick));
            Fill("A1", "Cable", "", "");
            Assert.Equal(new[] { "该产品删除！" }, Ui.AnswerMessageBoxes(delete.PerformClick));
            Assert.Equal(new[] { "B2", "D4" }, Codes());

            // With "select delete" checked, the selected rows go whatever the boxes hold.
            Ui.Get<CheckBox>(form, "cb_selectDel").Checked = true;
            grid.Rows[1].Selected = true;
            delete.PerformClick();
            Assert.Equal(new[] { "B2" }, Codes());
            // The table count confirms the row left the database as well as the grid.
            Assert.Equal(1L, TestDb.Program.scalar("SELECT COUNT(*) FROM tb_goods"));
        }

        private void Fill(string code, string name, string type, string line)
        {
            Ui.Get<TextBox>(form, "txt_productID").Text = code;
            Ui.Get<TextBox>(form, "txt_productName").Text = name;
            Ui.Get<TextBox>(form, "txt_productType").Text = type;
            Ui.Get<TextBox>(form, "txt_productLine").Text = line;
        }

        private string[] Codes()
        {
            // Each code cell is cast to string, which needs every cell in column 0 to hold a
            // string or be null.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
        }
    }
}
