namespace NorraTia.Compass
{
    partial class insertEvent
    {
       
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lb_event_type;
        private System.Windows.Forms.ComboBox cb_events;
        private System.Windows.Forms.Label lb_distance;
        private System.Windows.Forms.TextBox txt_distance;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txt_reflection;
        private System.Windows.Forms.Label lb_reflect_loss;
        private System.Windows.Forms.ComboBox cb_edit;
        private System.Windows.Forms.Label lb_modity_mode;
        private System.Windows.Forms.Button btn_yes;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txt_loss;
        private System.Windows.Forms.Label lb_event_loss;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txt_vgloss;
        private System.Windows.Forms.Label lb_avg_loss;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txt_linkLoss;
        private System.Windows.Forms.Label lb_link_loss;
        /// <summary>
        /// Disposes resources used by the form.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(insertEvent));
            this.lb_event_type = new System.Windows.Forms.Label();
            this.cb_events = new System.Windows.Forms.ComboBox();
            this.lb_distance = new System.Windows.Forms.Label();
            this.txt_distance = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txt_reflection = new System.Windows.Forms.TextBox();
            this.lb_reflect_loss = new System.Windows.Forms.Label();
            this.cb_edit = new System.Windows.Forms.ComboBox();
            this.lb_modity_mode = new System.Windows.Forms.Label();
            this.btn_yes = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txt_loss = new System.Windows.Forms.TextBox();
            this.lb_event_loss = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.txt_vgloss = new System.Windows.Forms.TextBox();
            this.lb_avg_loss = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txt_linkLoss = new System.Windows.Forms.TextBox();
            this.lb_link_loss = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lb_event_type
            // 
            this.lb_event_type.AutoSize = true;
            this.lb_event_type.Location = new System.Drawing.Point(55, 28);
            this.lb_event_type.Name = "lb_event_type";
            this.lb_event_type.Size = new System.Drawing.Size(53, 12);
            this.lb_event_type.TabIndex = 0;
            this.lb_event_type.Text = "事件类型";
            // 
            // cb_events
            // 
            this.cb_events.FormattingEnabled = true;
            this.cb_events.Items.AddRange(new object[] {
            "反射事件",
            "非反射事件",
            "结束事件"});
            this.cb_events.Location = new System.Drawing.Point(114, 25);
            this.cb_events.Name = "cb_events";
            this.cb_events.Size = new System.Drawing.Size(121, 20);
            this.cb_events.TabIndex = 1;
            this.cb_events.Text = "反射事件";
            // 
            // lb_distance
            // 
            this.lb_distance.AutoSize = true;
            this.lb_distance.Location = new System.Drawing.Point(55, 84);
            this.lb_distance.Name = "lb_distance";
            this.lb_distance.Size = new System.Drawing.Size(29, 12);
            this.lb_distance.TabIndex = 2;
            this.lb_distance.Text = "距离";
            // 
            // txt_distance
            // 
            this.txt_distance.Enabled = false;
            this.txt_distance.Location = new System.Drawing.Point(114, 81);
            this.txt_distance.Name = "txt_distance";
            this.txt_distance.Size = new System.Drawing.Size(121, 21);
            this.txt_distance.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(241, 86);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "m";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(241, 174);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "dB";
            // 
            // txt_reflection
            // 
            this.txt_reflection.Enabled = false;
            this.txt_reflection.Location = new System.Drawing.Point(114, 171);
            this.txt_reflection.Name = "txt_reflection";
            this.txt_reflection.Size = new System.Drawing.Size(121, 21);
            this.txt_reflection.TabIndex = 6;
            // 
            // lb_reflect_loss
            // 
            this.lb_reflect_loss.AutoSize = true;
            this.lb_reflect_loss.Location = new System.Drawing.Point(55, 174);
            this.lb_reflect_loss.Name = "lb_reflect_loss";
            this.lb_reflect_loss.Size = new System.Drawing.Size(53, 12);
            this.lb_reflect_loss.TabIndex = 5;
            this.lb_reflect_loss.Text = "反射损耗";
            // 
            // cb_edit
            // 
            this.cb_edit.FormattingEnabled = true;
            this.cb_edit.Items.AddRange(new object[] {
            "用户处理",
            "无"});
            this.cb_edit.Location = new System.Drawing.Point(114, 54);
            this.cb_edit.Name = "cb_edit";
            this.cb_edit.Size = new System.Drawing.Size(121, 20);
            this.cb_edit.TabIndex = 9;
            this.cb_edit.Text = "用户处理";
            // 
            // lb_modity_mode
            // 
            this.lb_modity_mode.AutoSize = true;
            this.lb_modity_mode.Location = new System.Drawing.Point(55, 54);
            this.lb_modity_mode.Name = "lb_modity_mode";
            this.lb_modity_mode.Size = new System.Drawing.Size(53, 12);
            this.lb_modity_mode.TabIndex = 8;
            this.lb_modity_mode.Text = "修改方式";
            // 
            // btn_yes
            // 
            this.btn_yes.Location = new System.Drawing.Point(114, 253);
            this.btn_yes.Name = "btn_yes";
            this.btn_yes.Size = new System.Drawing.Size(75, 29);
            this.btn_yes.TabIndex = 10;
            this.btn_yes.Text = "确定";
            this.btn_yes.UseVisualStyleBackColor = true;
            this.btn_yes.Click += new System.EventHandler(this.Btn_yesClick);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(241, 144);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(17, 12);
            this.label7.TabIndex = 13;
            this.label7.Text = "dB";
            // 
            // txt_loss
            // 
            this.txt_loss.Location = new System.Drawing.Point(114, 141);
            this.txt_loss.Name = "txt_loss";
            this.txt_loss.Size = new System.Drawing.Size(121, 21);
            this.txt_loss.TabIndex = 12;
            // 
            // lb_event_loss
            // 
            this.lb_event_loss.AutoSize = true;
            this.lb_event_loss.Location = new System.Drawing.Point(55, 144);
            this.lb_event_loss.Name = "lb_event_loss";
            this.lb_event_loss.Size = new System.Drawing.Size(53, 12);
            this.lb_event_loss.TabIndex = 11;
            this.lb_event_loss.Text = "事件损耗";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(241, 113);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(17, 12);
            this.label9.TabIndex = 16;
            this.label9.Text = "dB";
            // 
            // txt_vgloss
            // 
            this.txt_vgloss.Location = new System.Drawing.Point(114, 110);
            this.txt_vgloss.Name = "txt_vgloss";
            this.txt_vgloss.Size = new System.Drawing.Size(121, 21);
            this.txt_vgloss.TabIndex = 15;
            // 
            // lb_avg_loss
            // 
            this.lb_avg_loss.AutoSize = true;
            this.lb_avg_loss.Location = new System.Drawing.Point(55, 113);
            this.lb_avg_loss.Name = "lb_avg_loss";
            this.lb_avg_loss.Size = new System.Drawing.Size(53, 12);
            this.lb_avg_loss.TabIndex = 14;
            this.lb_avg_loss.Text = "平均损耗";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(241, 202);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 19;
            this.label11.Text = "dB";
            // 
            // txt_linkLoss
            // 
            this.txt_linkLoss.Location = new System.Drawing.Point(114, 199);
            this.txt_linkLoss.Name = "txt_linkLoss";
            this.txt_linkLoss.Size = new System.Drawing.Size(121, 21);
            this.txt_linkLoss.TabIndex = 18;
            // 
            // lb_link_loss
            // 
            this.lb_link_loss.AutoSize = true;
            this.lb_link_loss.Location = new System.Drawing.Point(55, 202);
            this.lb_link_loss.Name = "lb_link_loss";
            this.lb_link_loss.Size = new System.Drawing.Size(53, 12);
            this.lb_link_loss.TabIndex = 17;
            this.lb_link_loss.Text = "链路损耗";
            // 
            // insertEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(284, 294);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.txt_linkLoss);
            this.Controls.Add(this.lb_link_loss);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.txt_vgloss);
            this.Controls.Add(this.lb_avg_loss);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txt_loss);
            this.Controls.Add(this.lb_event_loss);
            this.Controls.Add(this.btn_yes);
            this.Controls.Add(this.cb_edit);
            this.Controls.Add(this.lb_modity_mode);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txt_reflection);
            this.Controls.Add(this.lb_reflect_loss);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txt_distance);
            this.Controls.Add(this.lb_distance);
            this.Controls.Add(this.cb_events);
            this.Controls.Add(this.lb_event_type);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "insertEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "事件编辑";
            this.Load += new System.EventHandler(this.InsertEventLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
