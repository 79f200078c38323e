namespace PoE_Con
{
    partial class DeviceStatusView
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
            this.components = new System.ComponentModel.Container();
            this.lbn0 = new System.Windows.Forms.Label();
            this.lbn1 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Timer1 = new System.Windows.Forms.Timer(this.components);
            this.btn0 = new System.Windows.Forms.Button();
            this.btn1 = new System.Windows.Forms.Button();
            this.TmWasherInt = new System.Windows.Forms.Timer(this.components);
            this.TmWiperInt = new System.Windows.Forms.Timer(this.components);
            this.lbn2 = new System.Windows.Forms.Label();
            this.TmWiperRain = new System.Windows.Forms.Timer(this.components);
            this.lbAuto = new System.Windows.Forms.Label();
            this.lbAuto2 = new System.Windows.Forms.Label();
            this.pbAuto = new System.Windows.Forms.PictureBox();
            this.pbAuto2 = new System.Windows.Forms.PictureBox();
            this.Timer2 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pbAuto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAuto2)).BeginInit();
            this.SuspendLayout();
            // 
            // lbn0
            // 
            this.lbn0.BackColor = System.Drawing.Color.White;
            this.lbn0.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbn0.Location = new System.Drawing.Point(9, 4);
            this.lbn0.Name = "lbn0";
            this.lbn0.Size = new System.Drawing.Size(102, 16);
            this.lbn0.TabIndex = 0;
            this.lbn0.Text = "カメラ番号";
            this.lbn0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lbn1
            // 
            this.lbn1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbn1.Location = new System.Drawing.Point(114, 4);
            this.lbn1.Name = "lbn1";
            this.lbn1.Size = new System.Drawing.Size(74, 18);
            this.lbn1.TabIndex = 1;
            this.lbn1.Text = "Connect";
            this.lbn1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(5, 1);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(235, 2);
            this.label1.TabIndex = 2;
            // 
            // Timer1
            // 
            this.Timer1.Enabled = true;
            this.Timer1.Interval = 1000;
            this.Timer1.Tick += new System.EventHandler(this.Timer1_Tick);
            // 
            // btn0
            // 
            this.btn0.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn0.Location = new System.Drawing.Point(6, 23);
            this.btn0.Name = "btn0";
            this.btn0.Size = new System.Drawing.Size(62, 32);
            this.btn0.TabIndex = 5;
            this.btn0.Text = "button1";
            this.btn0.UseVisualStyleBackColor = true;
            this.btn0.Click += new System.EventHandler(this.btn0_Click);
            // 
            // btn1
            // 
            this.btn1.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.btn1.Location = new System.Drawing.Point(99, 23);
            this.btn1.Name = "btn1";
            this.btn1.Size = new System.Drawing.Size(62, 32);
            this.btn1.TabIndex = 6;
            this.btn1.Text = "button2";
            this.btn1.UseVisualStyleBackColor = true;
            this.btn1.Click += new System.EventHandler(this.btn1_Click);
            // 
            // TmWasherInt
            // 
            this.TmWasherInt.Interval = 1000;
            this.TmWasherInt.Tick += new System.EventHandler(this.TmWasherInt_Tick);
            // 
            // TmWiperInt
            // 
            this.TmWiperInt.Interval = 60000;
            this.TmWiperInt.Tick += new System.EventHandler(this.TmWiperInt_Tick);
            // 
            // lbn2
            // 
            this.lbn2.BackColor = System.Drawing.Color.LightGray;
            this.lbn2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lbn2.Location = new System.Drawing.Point(195, 5);
            this.lbn2.Name = "lbn2";
            this.lbn2.Size = new System.Drawing.Size(35, 16);
            this.lbn2.TabIndex = 7;
            this.lbn2.Text = "Rain";
            this.lbn2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbn2.Visible = false;
            // 
            // TmWiperRain
            // 
            this.TmWiperRain.Interval = 1000;
            this.TmWiperRain.Tick += new System.EventHandler(this.TmWiperRain_Tick);
            // 
            // lbAuto
            // 
            this.lbAuto.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuto.Location = new System.Drawing.Point(67, 22);
            this.lbAuto.Name = "lbAuto";
            this.lbAuto.Size = new System.Drawing.Size(35, 16);
            this.lbAuto.TabIndex = 8;
            this.lbAuto.Text = "Auto";
            this.lbAuto.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAuto.Visible = false;
            // 
            // lbAuto2
            // 
            this.lbAuto2.Font = new System.Drawing.Font("MS UI Gothic", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lbAuto2.Location = new System.Drawing.Point(160, 22);
            this.lbAuto2.Name = "lbAuto2";
            this.lbAuto2.Size = new System.Drawing.Size(35, 16);
            this.lbAuto2.TabIndex = 9;
            this.lbAuto2.Text = "Auto";
            this.lbAuto2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbAuto2.Visible = false;
            // 
            // pbAuto
            // 
            this.pbAuto.Location = new System.Drawing.Point(72, 38);
            this.pbAuto.Name = "pbAuto";
            this.pbAuto.Size = new System.Drawing.Size(25, 24);
            this.pbAuto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbAuto.TabIndex = 10;
            this.pbAuto.TabStop = false;
            // 
            // pbAuto2
            // 
            this.pbAuto2.Location = new System.Drawing.Point(165, 38);
            this.pbAuto2.Name = "pbAuto2";
            this.pbAuto2.Size = new System.Drawing.Size(25, 24);
            this.pbAuto2.TabIndex = 11;
            this.pbAuto2.TabStop = false;
            // 
            // DeviceStatusView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 58);
            this.Controls.Add(this.pbAuto2);
            this.Controls.Add(this.pbAuto);
            this.Controls.Add(this.lbn2);
            this.Controls.Add(this.btn1);
            this.Controls.Add(this.btn0);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbn1);
            this.Controls.Add(this.lbn0);
            this.Controls.Add(this.lbAuto);
            this.Controls.Add(this.lbAuto2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "DeviceStatusView";
            this.Text = "DeviceStatusView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceStatusView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceStatusView_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbAuto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbAuto2)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbn0;
        private System.Windows.Forms.Label lbn1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Timer Timer1;
        private System.Windows.Forms.Button btn0;
        private System.Windows.Forms.Button btn1;
        private System.Windows.Forms.Timer TmWasherInt;
        private System.Windows.Forms.Timer TmWiperInt;
        private System.Windows.Forms.Label lbn2;
        private System.Windows.Forms.Timer TmWiperRain;
        private System.Windows.Forms.Label lbAuto;
        private System.Windows.Forms.Label lbAuto2;
        private System.Windows.Forms.PictureBox pbAuto;
        private System.Windows.Forms.PictureBox pbAuto2;
        private System.Windows.Forms.Timer Timer2;
    }
}
