/*
 * Shows a fixed-size, screen-centered window with a stretched background image that can close
 * itself after a delay. The constructor starts a one-shot timer whose Tick handler stops, detaches
 * and disposes it before closing. Two language buttons set the shared CompassTest.languageIndex, 1
 * for English and 0 for Chinese, then stop the same timer and close the active form.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace NorraTia.Compass
{
    public class About : Form
    {
        private IContainer components;
        private Button btn_english;
        private Button btn_chinese;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Started only by the constructor. The interval is in milliseconds, so 3000 closes the
        /// window after about three seconds.
        /// </summary>
        private Timer timer1 = new Timer();

        public About(int interval)
        {
            InitializeComponent();
            // An interval below 1 leaves the timer off, so the window stays open until closed
            // another way.
            if (interval > 0)
            {
                // Initializes the Control.
                timer1.Enabled = true;
                timer1.Interval = interval;
                timer1.Tick += new EventHandler(timer1_Tick);
                // Starts the count.
                timer1.Start();
            }
        }

        /// <summary>
        /// Runs once: the timer is stopped, unhooked and disposed before Close so no second Tick
        /// arrives during closing. Any failure there still ends in Close.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Close the Form.
            try
            {
                timer1.Enabled = false;
                timer1.Tick -= new EventHandler(timer1_Tick);
                timer1.Dispose();
                this.Close();
            }
            catch
            {
                this.Close();
            }
        }

        private void btn_english_Click(object sender, EventArgs e)
        {
            CompassTest.languageIndex = 1;

            // Close the Form.
            timer1.Enabled = false;
            timer1.Tick -= new EventHandler(timer1_Tick);
            timer1.Dispose();
            // Closes whichever form has focus at that moment, and skips the call when no form of
            // the application is active.
            if (Form.ActiveForm != null)
            {
                Form.ActiveForm.Close();
            }
        }

        private void btn_chinese_Click(object sender, EventArgs e)
        {
            CompassTest.languageIndex = 0;

            // Close the Form.
            timer1.Enabled = false;
            timer1.Tick -= new EventHandler(timer1_Tick);
            timer1.Dispose();
            if (Form.ActiveForm != null)
            {
                Form.ActiveForm.Close();
            }
        }

        private void btn_language_MouseEnter(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            // Popup while hovered and Flat again on MouseLeave gives a hover cue.
            btn.FlatStyle = FlatStyle.Popup;
            btn.BackColor = Color.Transparent;
        }

        private void btn_language_MouseLeave(object sender, EventArgs e)
        {
            Button btn = (Button)sender;

            btn.FlatStyle = FlatStyle.Flat;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(About));
            this.btn_english = new Button();
            this.btn_chinese = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.SuspendLayout();
            // 
            // btn_english
            // 
            this.btn_english.Anchor = AnchorStyles.None;
            this.btn_english.BackColor = Color.Transparent;
            this.btn_english.Enabled = false;
            this.btn_english.FlatAppearance.BorderSize = 0;
            this.btn_english.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btn_english.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btn_english.FlatStyle = FlatStyle.Flat;
            this.btn_english.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btn_english.ForeColor = Color.Transparent;
            this.btn_english.Image = global::NorraTia.Properties.Resources.English_Language;
            this.btn_english.Location = new Point(456, 422);
            this.btn_english.Name = "btn_english";
            this.btn_english.Size = new Size(75, 37);
            this.btn_english.TabIndex = 0;
            this.btn_english.TextAlign = ContentAlignment.BottomCenter;
            this.btn_english.UseVisualStyleBackColor = false;
            this.btn_english.Visible = false;
            this.btn_english.Click += new EventHandler(this.btn_english_Click);
            this.btn_english.MouseEnter += new EventHandler(this.btn_language_MouseEnter);
            this.btn_english.MouseLeave += new EventHandler(this.btn_language_MouseLeave);
            // 
            // btn_chinese
            // 
            this.btn_chinese.Anchor = AnchorStyles.None;
            this.btn_chinese.BackColor = Color.Transparent;
            this.btn_chinese.Enabled = false;
            this.btn_chinese.FlatAppearance.BorderSize = 0;
            this.btn_chinese.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.btn_chinese.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.btn_chinese.FlatStyle = FlatStyle.Flat;
            this.btn_chinese.Font = new Font("宋体", 10.5F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.btn_chinese.ForeColor = Color.Transparent;
            this.btn_chinese.Image = global::NorraTia.Properties.Resources.China_flat;
            this.btn_chinese.Location = new Point(537, 421);
            this.btn_chinese.Name = "btn_chinese";
            this.btn_chinese.Size = new Size(75, 37);
            this.btn_chinese.TabIndex = 1;
            this.btn_chinese.UseVisualStyleBackColor = false;
            this.btn_chinese.Visible = false;
            this.btn_chinese.Click += new EventHandler(this.btn_chinese_Click);
            this.btn_chinese.MouseEnter += new EventHandler(this.btn_language_MouseEnter);
            this.btn_chinese.MouseLeave += new EventHandler(this.btn_language_MouseLeave);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.None;
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Enabled = false;
            this.label1.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = Color.Gold;
            this.label1.Location = new Point(466, 458);
            this.label1.Name = "label1";
            this.label1.Size = new Size(54, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "English";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.Anchor = AnchorStyles.None;
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Enabled = false;
            this.label2.Font = new Font("宋体", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Gold;
            this.label2.Location = new Point(560, 457);
            this.label2.Name = "label2";
            this.label2.Size = new Size(31, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "中文";
            this.label2.Visible = false;
            // 
            // About
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = global::NorraTia.Properties.Resources.微信图片_20240711173123;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.ClientSize = new Size(624, 470);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btn_chinese);
            this.Controls.Add(this.btn_english);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "About";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
