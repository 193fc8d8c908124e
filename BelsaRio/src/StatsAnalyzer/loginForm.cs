using System;
using System.Windows.Forms;

namespace BelsaRio.StatsAnalyzer
{
    /// <summary>
    /// Asks for the user name and password that the caller then sends to the radar's login.
    /// </summary>
    public class loginForm : Form
    {
        public string username;
        public string password;

        private TextBox textBoxUser = new TextBox();
        private TextBox textBoxPassword = new TextBox();

        public loginForm()
        {
            Text = "Radar Login";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterParent;
            textBoxUser.Width = textBoxPassword.Width = 200;
            textBoxPassword.UseSystemPasswordChar = true;

            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            ok.Click += ok_Click;
            AcceptButton = ok;
            CancelButton = cancel;

            TableLayoutPanel table = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Dock = DockStyle.Fill, Padding = new Padding(8) };
            table.Controls.Add(new Label { Text = "User name", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 0);
            table.Controls.Add(textBoxUser, 1, 0);
            table.Controls.Add(new Label { Text = "Password", AutoSize = true, Anchor = AnchorStyles.Left }, 0, 1);
            table.Controls.Add(textBoxPassword, 1, 1);
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, FlowDirection = FlowDirection.RightToLeft, Dock = DockStyle.Fill };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            table.Controls.Add(buttons, 0, 2);
            table.SetColumnSpan(buttons, 2);
            Controls.Add(table);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            username = textBoxUser.Text;
            password = textBoxPassword.Text;
        }
    }
}
