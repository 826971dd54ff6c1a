/*
 * Tests drive the Compass program's WinForms windows. The About splash runs under Application.Run,
 * with timers that act as the user or close it by force. The main window's buttons are clicked
 * while Ui.WhileOpen catches the dialog each click opens and fills it in. The assembly attribute
 * makes tests run one at a time, because every test opens windows in the same process and relies
 * on Ui.CloseAll in Dispose to clear them before the next test.
 */
using System.Windows.Forms;
using NorraTia.Compass;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorraTia.Tests
{
    public class FormsTests : System.IDisposable
    {
        public void Dispose()
        {
            // xUnit makes a new instance for each test and disposes it afterwards, so every window
            // a test leaves open is closed before the next test starts.
            Ui.CloseAll();
        }

        [Fact]
        public void SplashClosesItselfAfterItsIntervalAndStaysWithoutOne()
        {
            // With 300 the splash should close itself well before the 3000 ms guard, so forced
            // stays false; with -1 it has no interval, only the guard closes it, and forced
            // becomes true.
            foreach (int interval in new int[] { 300, -1 })
            {
                About splash = new About(interval);
                bool forced = false;
                // Application.Run blocks until the splash closes, so a splash that never closed
                // would hang the test without this backstop.
                Timer guard = new Timer { Interval = 3000 };
                guard.Tick += (s, e) => { guard.Stop(); forced = true; splash.Close(); };
                guard.Start();
                // The timers tick on this thread's message loop, which Application.Run keeps going
                // until the splash form closes.
                Application.Run(splash);
                guard.Dispose();
                Assert.Equal(interval < 0, forced);
            }

            // The splash closes itself, and only itself, after the user has moved to another window
            // (a tool window like the splash, which the window manager lets take the focus).
            Form other = new Form { FormBorderStyle = FormBorderStyle.FixedToolWindow };
            // The 600 ms interval ends after the user timer activates the other window at 200 ms,
            // and long before the 3000 ms stop timer.
            About behind = new About(600);
            // Showing the other window only once the splash is up makes sure it exists when the
            // user timer activates it.
            behind.Shown += (s, e) => other.Show();
            bool stopped = false;
            Timer user = new Timer { Interval = 200 }, stop = new Timer { Interval = 3000 };
            user.Tick += (s, e) => { user.Stop(); other.Activate(); };
            stop.Tick += (s, e) => { stop.Stop(); stopped = true; behind.Close(); };
            user.Start();
            stop.Start();
            Application.Run(behind);
            user.Dispose();
            stop.Dispose();
            // stopped false means the splash closed on its own; other not disposed means closing
            // the splash left that window open.
            Assert.Equal(new[] { false, false }, new[] { stopped, other.IsDisposed });
            other.Close();
        }

        [Fact]
        public void MainWindowInsertsAndEditsEventsThroughTheEventDialog()
        {
            // Row values in this test run by column index: 0 number, 1 event type and edit kind
            // joined by '-', 2 distance, 4 average loss, 5 event loss, 6 reflection, 7 link loss.
            CompassTest main = new CompassTest(1);
            main.Show();
            DataGridView grid = Ui.Get<DataGridView>(main, "dataGrid_events");
            Assert.Equal("Insert Event", Ui.Get<Button>(main, "btn_insert").Text);

            // The first event goes first; the grid has no row to take a distance from.
            Dialog(main, "btn_insert", "", "0.35", "0.12", "1.5");
            Assert.Equal(new object[] { "1", "Reflection Event-User Edit", "", "", "0.35", "0.12", "", "1.5", "" }, Cells(grid, 0));

            // A new event goes after the selected row and is offered its distance and reflection.
            grid.Rows[0].Cells[2].Value = "1250.5";
            grid.Rows[0].Cells[6].Value = "-45.2";
            Dialog(main, "btn_insert", "1250.5", "0.20", "0.05", "1.7");
            // Selecting row 0 again puts the third event at index 1 and pushes the second one
            // (0.20) down to index 2, as the next asserts check.
            grid.CurrentCell = grid.Rows[0].Cells[0];
            Dialog(main, "btn_insert", "1250.5", "0.21", "0.06", "1.8");
            // Numbers are rewritten after each insert, so they stay 1, 2, 3 in grid order.
            Assert.Equal(new object[] { "1", "2", "3" }, new object[] { grid.Rows[0].Cells[0].Value, grid.Rows[1].Cells[0].Value, grid.Rows[2].Cells[0].Value });
            Assert.Equal(new object[] { "2", "Reflection Event-User Edit", "1250.5", "", "0.21", "0.06", "-45.2", "1.8", "" }, Cells(grid, 1));
            Assert.Equal("0.20", grid.Rows[2].Cells[4].Value);

            // Edit loads the selected row into the dialog and writes the dialog back to that row.
            grid.CurrentCell = grid.Rows[2].Cells[0];
            // Changing only the event type rewrites cell 1 as "Non-Reflection Event-User Edit" and
            // takes event loss 0.99 from the dialog.
            Dialog(main, "btn_edit", "1250.5", "0.20", "0.99", "1.7", form => Ui.Get<ComboBox>(form, "cb_events").Text = "Non-Reflection Event");
            Assert.Equal(new object[] { "3", "Non-Reflection Event-User Edit", "1250.5", "", "0.20", "0.99", "-45.2", "1.7", "" }, Cells(grid, 2));
            // This second edit checks that the dialog splits cell 1 back into its two combo boxes,
            // then switches the edit kind to None.
            Dialog(main, "btn_edit", "1250.5", "0.20", "0.99", "1.7", form =>
            {
                Assert.Equal("Non-Reflection Event", Ui.Get<ComboBox>(form, "cb_events").Text);
                Assert.Equal("User Edit", Ui.Get<ComboBox>(form, "cb_edit").Text);
                Ui.Get<ComboBox>(form, "cb_edit").Text = "None";
            });
            Dialog(main, "btn_edit", "1250.5", "0.20", "0.99", "1.7", form => Assert.Equal("None", Ui.Get<ComboBox>(form, "cb_edit").Text));
            Assert.Equal(new object[] { "3", "Non-Reflection Event-None", "1250.5", "", "0.20", "0.99", "-45.2", "1.7", "" }, Cells(grid, 2));
            // Edits rewrite the selected row in place and never add one.
            Assert.Equal(3, grid.Rows.Count);
        }

        [Fact]
        public void SerialPortDialogFillsTheSettings()
        {
            CompassTest main = new CompassTest(0);
            main.Show();
            // The callback answers false for any other window and true once it has filled in and
            // confirmed the serial port dialog.
            Ui.WhileOpen(() => Ui.Get<Button>(main, "btn_seriport").PerformClick(), form =>
            {
                if (!(form is SeriPortCfg))
                {
                    return false;
                }
                Ui.Get<ComboBox>(form, "cb_comport_slt").Text = "/dev/ttyUSB0";
                Ui.Get<ComboBox>(form, "cb_baudrate_slt").Text = "115200";
                Ui.Get<Button>(form, "btn_change_seriport").PerformClick();
                return true;
            });
            // Port and baud rate come from the dialog; parity N, 8 data bits and 1 stop bit are
            // what the dialog keeps when they are left alone.
            Assert.Equal(new string[] { "/dev/ttyUSB0", "115200", "N", "8", "1" }, CompassTest.seriportCFG);
        }

        /// <summary>
        /// Clicks the main window's button, checks the distance the event dialog offers, fills in
        /// the losses and presses OK.
        /// </summary>
        private static void Dialog(CompassTest main, string button, string distance, string avgLoss, string eventLoss, string linkLoss, System.Action<Form> change = null)
        {
            // seen makes the test fail if the click opened no event dialog, instead of passing
            // with nothing checked.
            bool seen = false;
            Ui.WhileOpen(() => Ui.Get<Button>(main, button).PerformClick(), form =>
            {
                if (!(form is insertEvent))
                {
                    return false;
                }
                seen = true;
                Assert.Equal(distance, Ui.Get<TextBox>(form, "txt_distance").Text);
                Ui.Get<TextBox>(form, "txt_vgloss").Text = avgLoss;
                Ui.Get<TextBox>(form, "txt_loss").Text = eventLoss;
                Ui.Get<TextBox>(form, "txt_linkLoss").Text = linkLoss;
                // change runs after the losses are filled and before OK, so it can override a box
                // or assert on what the dialog loaded.
                change?.Invoke(form);
                Ui.Get<Button>(form, "btn_yes").PerformClick();
                return true;
            });
            Assert.True(seen);
        }

        /// <summary>
        /// Copies one row's cell values in column order, so a whole row can be compared with a
        /// single Assert.Equal.
        /// </summary>
        private static object[] Cells(DataGridView grid, int row)
        {
            object[] values = new object[grid.Columns.Count];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = grid.Rows[row].Cells[i].Value;
            }
            return values;
        }
    }
}
