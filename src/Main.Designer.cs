namespace PoE_Con
{
    partial class Main
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.chkAuto = new System.Windows.Forms.CheckBox();
            this.chkWasherAll = new System.Windows.Forms.CheckBox();
            this.chkWiperAll = new System.Windows.Forms.CheckBox();
            this.btnWasherAll = new System.Windows.Forms.Button();
            this.btnWasherOff = new System.Windows.Forms.Button();
            this.btnWiperStart = new System.Windows.Forms.Button();
            this.btnWiperStop = new System.Windows.Forms.Button();
            this.btnWiperSingle = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // chkAuto
            // 
            this.chkAuto.Location = new System.Drawing.Point(12, 12);
            this.chkAuto.Name = "chkAuto";
            this.chkAuto.Size = new System.Drawing.Size(77, 20);
            this.chkAuto.TabIndex = 0;
            this.chkAuto.Text = "自動処理";
            this.chkAuto.UseVisualStyleBackColor = true;
            this.chkAuto.CheckedChanged += new System.EventHandler(this.chkAuto_CheckedChanged);
            // 
            // chkWasherAll
            // 
            this.chkWasherAll.Location = new System.Drawing.Point(95, 12);
            this.chkWasherAll.Name = "chkWasherAll";
            this.chkWasherAll.Size = new System.Drawing.Size(113, 20);
            this.chkWasherAll.TabIndex = 1;
            this.chkWasherAll.Text = "ウォッシャー自動";
            this.chkWasherAll.UseVisualStyleBackColor = true;
            this.chkWasherAll.CheckedChanged += new System.EventHandler(this.chkWasherAll_CheckedChanged);
            // 
            // chkWiperAll
            // 
            this.chkWiperAll.Location = new System.Drawing.Point(214, 12);
            this.chkWiperAll.Name = "chkWiperAll";
            this.chkWiperAll.Size = new System.Drawing.Size(101, 20);
            this.chkWiperAll.TabIndex = 2;
            this.chkWiperAll.Text = "ワイパー自動";
            this.chkWiperAll.UseVisualStyleBackColor = true;
            this.chkWiperAll.CheckedChanged += new System.EventHandler(this.chkWiperAll_CheckedChanged);
            // 
            // btnWasherAll
            // 
            this.btnWasherAll.Location = new System.Drawing.Point(12, 38);
            this.btnWasherAll.Name = "btnWasherAll";
            this.btnWasherAll.Size = new System.Drawing.Size(92, 28);
            this.btnWasherAll.TabIndex = 3;
            this.btnWasherAll.Text = "一斉洗浄";
            this.btnWasherAll.UseVisualStyleBackColor = true;
            this.btnWasherAll.Click += new System.EventHandler(this.btnWasherAll_Click);
            // 
            // btnWasherOff
            // 
            this.btnWasherOff.Location = new System.Drawing.Point(110, 38);
            this.btnWasherOff.Name = "btnWasherOff";
            this.btnWasherOff.Size = new System.Drawing.Size(92, 28);
            this.btnWasherOff.TabIndex = 4;
            this.btnWasherOff.Text = "洗浄停止";
            this.btnWasherOff.UseVisualStyleBackColor = true;
            this.btnWasherOff.Click += new System.EventHandler(this.btnWasherOff_Click);
            // 
            // btnWiperStart
            // 
            this.btnWiperStart.Location = new System.Drawing.Point(208, 38);
            this.btnWiperStart.Name = "btnWiperStart";
            this.btnWiperStart.Size = new System.Drawing.Size(92, 28);
            this.btnWiperStart.TabIndex = 5;
            this.btnWiperStart.Text = "ワイパー開始";
            this.btnWiperStart.UseVisualStyleBackColor = true;
            this.btnWiperStart.Click += new System.EventHandler(this.btnWiperStart_Click);
            // 
            // btnWiperStop
            // 
            this.btnWiperStop.Location = new System.Drawing.Point(306, 38);
            this.btnWiperStop.Name = "btnWiperStop";
            this.btnWiperStop.Size = new System.Drawing.Size(92, 28);
            this.btnWiperStop.TabIndex = 6;
            this.btnWiperStop.Text = "ワイパー停止";
            this.btnWiperStop.UseVisualStyleBackColor = true;
            this.btnWiperStop.Click += new System.EventHandler(this.btnWiperStop_Click);
            // 
            // btnWiperSingle
            // 
            this.btnWiperSingle.Location = new System.Drawing.Point(404, 38);
            this.btnWiperSingle.Name = "btnWiperSingle";
            this.btnWiperSingle.Size = new System.Drawing.Size(92, 28);
            this.btnWiperSingle.TabIndex = 7;
            this.btnWiperSingle.Text = "ワイパー単発";
            this.btnWiperSingle.UseVisualStyleBackColor = true;
            this.btnWiperSingle.Click += new System.EventHandler(this.btnWiperSingle_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(404, 8);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(92, 28);
            this.btnSetting.TabIndex = 8;
            this.btnSetting.Text = "設定";
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel1.AutoScroll = true;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(6, 72);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(510, 252);
            this.flowLayoutPanel1.TabIndex = 9;
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 330);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.btnSetting);
            this.Controls.Add(this.btnWiperSingle);
            this.Controls.Add(this.btnWiperStop);
            this.Controls.Add(this.btnWiperStart);
            this.Controls.Add(this.btnWasherOff);
            this.Controls.Add(this.btnWasherAll);
            this.Controls.Add(this.chkWiperAll);
            this.Controls.Add(this.chkWasherAll);
            this.Controls.Add(this.chkAuto);
            this.Name = "Main";
            this.Text = "PoE Control";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox chkAuto;
        private System.Windows.Forms.CheckBox chkWasherAll;
        private System.Windows.Forms.CheckBox chkWiperAll;
        private System.Windows.Forms.Button btnWasherAll;
        private System.Windows.Forms.Button btnWasherOff;
        private System.Windows.Forms.Button btnWiperStart;
        private System.Windows.Forms.Button btnWiperStop;
        private System.Windows.Forms.Button btnWiperSingle;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
    }
}
