namespace Zenrolor.Action.Compressor
{
    partial class NumBoard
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

        private void SetupKey(KeyboardButton button, string name, string text, int x, int y, int width, int height, float fontSize, int tabIndex)
        {
            button.AntiAlias = true;
            button.Checked = false;
            button.DefaultBorderColor = System.Drawing.Color.FromArgb(59, 97, 156);
            button.DefaultStartColor = System.Drawing.Color.FromArgb(214, 230, 251);
            button.DefautEndColor = System.Drawing.Color.FromArgb(154, 187, 234);
            button.Font = new System.Drawing.Font("Microsoft Sans Serif", fontSize, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            button.Location = new System.Drawing.Point(x, y);
            button.MouseDownEndColor = System.Drawing.Color.FromArgb(255, 199, 131);
            button.MouseDownStartColor = System.Drawing.Color.FromArgb(254, 151, 84);
            button.MouseEnterBorderColor = System.Drawing.Color.FromArgb(0, 0, 128);
            button.MouseEnterEndColor = System.Drawing.Color.FromArgb(255, 213, 152);
            button.MouseEnterStartColor = System.Drawing.Color.FromArgb(255, 240, 197);
            button.Name = name;
            button.ShowFocusRectangle = false;
            button.Size = new System.Drawing.Size(width, height);
            button.TabIndex = tabIndex;
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.VKCode = 0;
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.keyboardButton10 = new KeyboardButton();
            this.keyboardButton9 = new KeyboardButton();
            this.keyboardButton8 = new KeyboardButton();
            this.keyboardButton7 = new KeyboardButton();
            this.keyboardButton6 = new KeyboardButton();
            this.keyboardButton5 = new KeyboardButton();
            this.keyboardButton4 = new KeyboardButton();
            this.keyboardButton3 = new KeyboardButton();
            this.keyboardButton2 = new KeyboardButton();
            this.keyboardButton1 = new KeyboardButton();
            this.keyboardButton11 = new KeyboardButton();
            this.keyboardButton12 = new KeyboardButton();
            this.keyboardButton13 = new KeyboardButton();
            this.keyboardButton14 = new KeyboardButton();
            this.keyboardButton15 = new KeyboardButton();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Font = new System.Drawing.Font("宋体", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.textBox1.Location = new System.Drawing.Point(13, 15);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(191, 30);
            this.textBox1.TabIndex = 27;
            this.textBox1.Text = "0";
            // 
            // digit keys
            // 
            SetupKey(this.keyboardButton10, "keyboardButton10", "0", 77, 159, 60, 48, 9.75F, 37);
            this.keyboardButton10.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton9, "keyboardButton9", "9", 11, 159, 60, 48, 9.75F, 36);
            this.keyboardButton9.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton8, "keyboardButton8", "8", 210, 105, 60, 48, 9.75F, 35);
            this.keyboardButton8.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton7, "keyboardButton7", "7", 144, 105, 60, 48, 9.75F, 34);
            this.keyboardButton7.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton6, "keyboardButton6", "6", 78, 105, 60, 48, 9.75F, 33);
            this.keyboardButton6.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton5, "keyboardButton5", "5", 11, 105, 60, 48, 9.75F, 32);
            this.keyboardButton5.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton4, "keyboardButton4", "4", 210, 51, 60, 48, 9.75F, 31);
            this.keyboardButton4.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton3, "keyboardButton3", "3", 144, 51, 60, 48, 9.75F, 30);
            this.keyboardButton3.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton2, "keyboardButton2", "2", 78, 51, 60, 48, 9.75F, 29);
            this.keyboardButton2.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton1, "keyboardButton1", "1", 12, 51, 60, 48, 9.75F, 28);
            this.keyboardButton1.Click += new System.EventHandler(this.btn_Click);
            // 
            // command keys
            // 
            SetupKey(this.keyboardButton11, "keyboardButton11", "确定", 13, 213, 124, 48, 9.75F, 38);
            this.keyboardButton11.Click += new System.EventHandler(this.button11_Click);
            SetupKey(this.keyboardButton12, "keyboardButton12", "取消", 143, 213, 126, 48, 9.75F, 39);
            this.keyboardButton12.Click += new System.EventHandler(this.keyboardButton12_Click);
            SetupKey(this.keyboardButton13, "keyboardButton13", "清除", 212, 12, 60, 33, 9.75F, 40);
            this.keyboardButton13.Click += new System.EventHandler(this.keyboardButton13_Click);
            // 
            // sign and decimal keys
            // 
            SetupKey(this.keyboardButton14, "keyboardButton14", ".", 143, 163, 60, 44, 36F, 41);
            this.keyboardButton14.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.keyboardButton14.Click += new System.EventHandler(this.btn_Click);
            SetupKey(this.keyboardButton15, "keyboardButton15", "-", 209, 163, 60, 44, 36F, 42);
            this.keyboardButton15.Click += new System.EventHandler(this.btn_Click);
            // 
            // NumBoard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.ClientSize = new System.Drawing.Size(287, 265);
            this.Controls.Add(this.keyboardButton15);
            this.Controls.Add(this.keyboardButton14);
            this.Controls.Add(this.keyboardButton13);
            this.Controls.Add(this.keyboardButton12);
            this.Controls.Add(this.keyboardButton11);
            this.Controls.Add(this.keyboardButton10);
            this.Controls.Add(this.keyboardButton9);
            this.Controls.Add(this.keyboardButton8);
            this.Controls.Add(this.keyboardButton7);
            this.Controls.Add(this.keyboardButton6);
            this.Controls.Add(this.keyboardButton5);
            this.Controls.Add(this.keyboardButton4);
            this.Controls.Add(this.keyboardButton3);
            this.Controls.Add(this.keyboardButton2);
            this.Controls.Add(this.keyboardButton1);
            this.Controls.Add(this.textBox1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NumBoard";
            this.Text = "NumHelper";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.TextBox textBox1;
        private KeyboardButton keyboardButton10;
        private KeyboardButton keyboardButton9;
        private KeyboardButton keyboardButton8;
        private KeyboardButton keyboardButton7;
        private KeyboardButton keyboardButton6;
        private KeyboardButton keyboardButton5;
        private KeyboardButton keyboardButton4;
        private KeyboardButton keyboardButton3;
        private KeyboardButton keyboardButton2;
        private KeyboardButton keyboardButton1;
        private KeyboardButton keyboardButton11;
        private KeyboardButton keyboardButton12;
        private KeyboardButton keyboardButton13;
        private KeyboardButton keyboardButton14;
        private KeyboardButton keyboardButton15;
    }
}
