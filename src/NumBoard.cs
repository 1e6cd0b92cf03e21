/*
 * Numeric entry dialog: the digit, decimal-point and minus keys share btn_Click to build the
 * number in textBox1, clear resets it to "0", and confirm or cancel set DialogResult for the
 * caller.
 */
using System;
using System.Windows.Forms;

namespace Zenrolor.Action.Compressor
{
    public partial class NumBoard : Form
    {
        public NumBoard()
        {
            InitializeComponent();
        }

        private void button11_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void keyboardButton13_Click(object sender, EventArgs e)
        {
            textBox1.Text = "0";
        }

        private void keyboardButton12_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btn_Click(object sender, EventArgs e)
        {
            Button _btn = sender as Button;

            // A lone "0" is replaced, not extended: "0", then 5, then "." gives "5.".
            if (textBox1.Text == "0")
                textBox1.Text = _btn.Text;
            else
                textBox1.Text += _btn.Text;
        }
    }
}
