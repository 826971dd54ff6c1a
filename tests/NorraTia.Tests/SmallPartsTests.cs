/*
 * Checks small, independent pieces of the program: the theme-name lookup in findStyles,
 * RemoveQueue.RemoveAt, JSON round trips of the user and Goods entities through SerializeHelper,
 * the NewComboBox wrapper around an inner ComboBox, and the marshalled size of HIDP_CAPS. The
 * tests share no state, and only the combo box test opens a real form, which it closes at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NorraTia.Entity;
using NorraTia.Services;
using Xunit;

namespace NorraTia.Tests
{
    public class SmallPartsTests
    {
        [Fact]
        public void ThemeNamesGiveTheirStyleFolders()
        {
            string[] names = { "XP系统", "Mac系统", "工业风格", "简约风格", "流行风格", "运动风格" };
            string[] folders = { "XPStyle", "MacOSStyle", "industryStyle", "sampleStyle", "majarStyle", "sportStyle" };
            // Each expected folder is built from the current directory at test time, so the result
            // depends on where the runner starts; Assert.Equal compares both sequences item by
            // item, in the order of names.
            Assert.Equal(folders.Select(f => Environment.CurrentDirectory + "\\sytles\\" + f), names.Select(findStyles.findStyle));
            // A name outside the six gives null rather than a folder.
            Assert.Null(findStyles.findStyle("Windows"));
        }

        [Fact]
        public void RemoveAtGivesANewQueueWithoutThatItem()
        {
            RemoveQueue<string> queue = new RemoveQueue<string>();
            foreach (string item in new[] { "a", "b", "c", "d" })
            {
                queue.Enqueue(item);
            }
            Assert.Equal(new[] { "a", "c", "d" }, queue.RemoveAt(1));
            // RemoveAt(1) leaves "b" out of the returned sequence, while the queue itself still
            // yields all four items in their order.
            Assert.Equal(new[] { "a", "b", "c", "d" }, queue);
        }

        [Fact]
        public void EntitiesSurviveSerializing()
        {
            user account = new user { code = 200, data = new Data { page = 1, data = new List<DataArray> { new DataArray { tureName = "Li Lei", userName = "li", roles = new List<Roles> { new Roles { id = "1", name = "admin" } } } } } };
            string json = SerializeHelper.Serialize(account);
            // The property name must appear in the JSON exactly as declared.
            Assert.Contains("\"tureName\":\"Li Lei\"", json);
            user back = SerializeHelper.Deserialize<user>(json);
            Assert.Equal("Li Lei|admin", back.data.data[0].tureName + "|" + back.data.data[0].roles[0].name);

            Goods goods = SerializeHelper.Deserialize<Goods>("{\"code\":0,\"data\":{\"data\":[{\"goodsCode\":\"A1\",\"goodsMeasureUnits\":[{\"measureUnitLevelCode\":\"box\"}]}]}}");
            // Serializing, reading back and serializing again must give the same text; text is
            // compared, not the objects.
            Assert.Equal(SerializeHelper.Serialize(goods), SerializeHelper.Serialize(SerializeHelper.Deserialize<Goods>(SerializeHelper.Serialize(goods))));
            Assert.Equal("A1|box", goods.data.data[0].goodsCode + "|" + goods.data.data[0].goodsMeasureUnits[0].measureUnitLevelCode);
        }

        [Fact]
        public void RoundedComboBoxPassesItsItemsAndReportsSelections()
        {
            Form form = new Form();
            NewComboBox box = new NewComboBox { Size = new System.Drawing.Size(160, 30) };
            form.Controls.Add(box);
            form.Show();
            box.Items.AddRange(new object[] { "Admin", "Operator", "Guest" });
            // Reads the private inner control by reflection, so the field name must match the
            // wrapper's own field.
            ComboBox inner = Ui.Get<ComboBox>(box, "combobox");
            Assert.Contains(inner, box.Controls.Cast<Control>());
            List<string> raised = new List<string>();
            box.SelectedIndexChanged += (s, e) => raised.Add(e.Message);
            inner.SelectedIndex = 1;
            // Selecting through the inner control directly raises nothing on the wrapper.
            Assert.Empty(raised);
            // Text passes through, and a text that is an item selects it.
            box.Text = "Guest";
            Assert.Equal(2, box.SelectedIndex);
            // Setting Text to "Guest" selects index 2 and raises SelectedIndexChanged once, with
            // the item's text in e.Message.
            Assert.Equal(new[] { "Guest" }, raised);
            // A new size still reaches the control's SizeChanged subscribers.
            int resized = 0;
            box.SizeChanged += (s, e) => resized++;
            box.Size = new System.Drawing.Size(200, 40);
            Assert.Equal(1, resized);
            form.Close();
        }

        /// <summary>
        /// Marshal.SizeOf measures the unmanaged layout, so a field that marshals to another width
        /// changes the result.
        /// </summary>
        [Fact]
        public void HidCapabilitiesHaveTheNativeSize()
        {
            // Five USHORTs, Reserved[17] and ten USHORT counts: 64 bytes, as HidP_GetCaps fills them.
            Assert.Equal(64, Marshal.SizeOf(typeof(HIDP_CAPS)));
        }
    }
}
