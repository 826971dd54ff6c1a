namespace NorraTia.Compass
{
    partial class SeriPortCfg
    {
        /// <summary>
        /// Designer variable used to keep track of non-visual components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cb_baudrate_slt;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cb_datacount_slt;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_stop_bit;
        private System.Windows.Forms.Button btn_change_seriport;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cb_oddeven_slt;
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SeriPortCfg));
            this.cb_comport_slt = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_baudrate_slt = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_datacount_slt = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_stop_bit = new System.Windows.Forms.ComboBox();
            this.btn_change_seriport = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.cb_oddeven_slt = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cb_comport_slt
            // 
            this.cb_comport_slt.FormattingEnabled = true;
            this.cb_comport_slt.Location = new System.Drawing.Point(155, 67);
            this.cb_comport_slt.Name = "cb_comport_slt";
            this.cb_comport_slt.Size = new System.Drawing.Size(121, 20);
            this.cb_comport_slt.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(84, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "串口选择：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(72, 106);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "波特率选择：";
            // 
            // cb_baudrate_slt
            // 
            this.cb_baudrate_slt.FormattingEnabled = true;
            this.cb_baudrate_slt.Items.AddRange(new object[] {
            "9600",
            "14400",
            "19200",
            "38400",
            "115200",
            "230400",
            "460800",
            "614400"});
            this.cb_baudrate_slt.Location = new System.Drawing.Point(155, 103);
            this.cb_baudrate_slt.Name = "cb_baudrate_slt";
            this.cb_baudrate_slt.Size = new System.Drawing.Size(121, 20);
            this.cb_baudrate_slt.TabIndex = 2;
            this.cb_baudrate_slt.Text = "38400";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(72, 143);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(77, 12);
            this.label3.TabIndex = 5;
            this.label3.Text = "数据位选择：";
            // 
            // cb_datacount_slt
            // 
            this.cb_datacount_slt.FormattingEnabled = true;
            this.cb_datacount_slt.Items.AddRange(new object[] {
            "8",
            "7",
            "6",
            "5",
            "4"});
            this.cb_datacount_slt.Location = new System.Drawing.Point(155, 140);
            this.cb_datacount_slt.Name = "cb_datacount_slt";
            this.cb_datacount_slt.Size = new System.Drawing.Size(121, 20);
            this.cb_datacount_slt.TabIndex = 4;
            this.cb_datacount_slt.Text = "8";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(72, 217);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "停止位选择：";
            // 
            // cb_stop_bit
            // 
            this.cb_stop_bit.FormattingEnabled = true;
            this.cb_stop_bit.Items.AddRange(new object[] {
            "0",
            "1",
            "1.5",
            "2"});
            this.cb_stop_bit.Location = new System.Drawing.Point(155, 214);
            this.cb_stop_bit.Name = "cb_stop_bit";
            this.cb_stop_bit.Size = new System.Drawing.Size(121, 20);
            this.cb_stop_bit.TabIndex = 6;
            this.cb_stop_bit.Text = "1";
            // 
            // btn_change_seriport
            // 
            this.btn_change_seriport.Location = new System.Drawing.Point(155, 283);
            this.btn_change_seriport.Name = "btn_change_seriport";
            this.btn_change_seriport.Size = new System.Drawing.Size(75, 45);
            this.btn_change_seriport.TabIndex = 8;
            this.btn_change_seriport.Text = "设置";
            this.btn_change_seriport.UseVisualStyleBackColor = true;
            this.btn_change_seriport.Click += new System.EventHandler(this.Btn_change_seriportClick);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(84, 179);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 10;
            this.label5.Text = "校验选择：";
            // 
            // cb_oddeven_slt
            // 
            this.cb_oddeven_slt.FormattingEnabled = true;
            this.cb_oddeven_slt.Items.AddRange(new object[] {
            "N",
            "O",
            "E"});
            this.cb_oddeven_slt.Location = new System.Drawing.Point(155, 176);
            this.cb_oddeven_slt.Name = "cb_oddeven_slt";
            this.cb_oddeven_slt.Size = new System.Drawing.Size(121, 20);
            this.cb_oddeven_slt.TabIndex = 9;
            this.cb_oddeven_slt.Text = "N";
            // 
            // SeriPortCfg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 361);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cb_oddeven_slt);
            this.Controls.Add(this.btn_change_seriport);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cb_stop_bit);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_datacount_slt);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_baudrate_slt);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_comport_slt);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SeriPortCfg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "串口配置";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.SeriPortCfg_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public System.Windows.Forms.ComboBox cb_comport_slt;
    }
}
