/*
 * A WinForms page where the user enters a SQL Server, picks Windows or SQL authentication and
 * checks the connection. The constructor places the controls at fixed coordinates and wires the
 * checkbox and the button. TestConnection reads the current field values into a connection string,
 * opens and at once closes a connection, and shows the result in the status label before the event
 * fires.
 */
using System;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;

namespace ConnectToDB
{
    /// <summary>
    /// SQL Server location and credentials. "Test Connection" opens a connection with them and raises
    /// ConnectionEstablished with the connection string, or with an empty string when it fails. The
    /// attach settings and the two flags come from the wizard; the connection test needs none of them.
    /// </summary>
    public class DBConfigurationForm : UserControl
    {
        private readonly TextBox serverTb = new TextBox { Text = "localhost" };
        private readonly CheckBox windowsAuthCb = new CheckBox { Text = "Windows authentication", AutoSize = true };
        private readonly TextBox userTb = new TextBox { Text = "sa" };
        private readonly TextBox passwordTb = new TextBox { UseSystemPasswordChar = true };
        private readonly Button testBtn = new Button { Text = "Test Connection", Width = 120 };
        /// <summary>
        /// AutoSize is off so that a long exception message wraps inside the 340×40 box instead of
        /// widening the label.
        /// </summary>
        private readonly Label statusLbl = new Label { AutoSize = false, Size = new Size(340, 40) };

        /// <summary>
        /// Raised after every test, whether it passed or failed, so handlers must check for an
        /// empty string.
        /// </summary>
        public event ConnectionEstablishedEventHandler ConnectionEstablished;

        public DBConfigurationForm(AttachDB attachDB, bool isAdministrator, bool option)
        {
            // Rows sit at tops 10, 40, 70, 100 and 130, and the status label sits at 158.
            Size = new Size(360, 190);
            AddRow("Server:", serverTb, 10);
            windowsAuthCb.Location = new Point(110, 40);
            Controls.Add(windowsAuthCb);
            AddRow("User:", userTb, 70);
            AddRow("Password:", passwordTb, 100);
            testBtn.Location = new Point(110, 130);
            statusLbl.Location = new Point(10, 158);
            Controls.Add(testBtn);
            Controls.Add(statusLbl);
            // With Windows authentication the boxes keep their text, but TestConnection ignores
            // it.
            windowsAuthCb.CheckedChanged += delegate { userTb.Enabled = passwordTb.Enabled = !windowsAuthCb.Checked; };
            testBtn.Click += delegate { TestConnection(); };
        }

        /// <summary>
        /// On upgrade the server already holds the database; otherwise it receives the new one.
        /// </summary>
        public bool IsUpgrade
        {
            // Write-only; the next test result replaces this text.
            set { statusLbl.Text = value ? "Connect to the SQL Server that holds the existing database." : "Connect to the SQL Server that will hold the new database."; }
        }

        private void AddRow(string caption, TextBox box, int top)
        {
            // The caption is moved 3 pixels down to line up with the text box beside it.
            Controls.Add(new Label { Text = caption, Location = new Point(10, top + 3), AutoSize = true });
            box.Location = new Point(110, top);
            box.Width = 230;
            Controls.Add(box);
        }

        private void TestConnection()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            // Only the server name is trimmed; the user name and password are used as typed.
            builder.DataSource = serverTb.Text.Trim();
            builder.IntegratedSecurity = windowsAuthCb.Checked;
            if (!windowsAuthCb.Checked)
            {
                builder.UserID = userTb.Text;
                builder.Password = passwordTb.Text;
            }
            // Sets a ten-second limit, since the open runs on the UI thread and the form waits for
            // it.
            builder.ConnectTimeout = 10;

            // Stays empty unless Open succeeds.
            string connectionString = string.Empty;
            Cursor = Cursors.WaitCursor;
            try
            {
                // The connection is closed straight after opening; only its string is kept.
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                {
                    connection.Open();
                }
                connectionString = builder.ConnectionString;
                statusLbl.ForeColor = Color.Green;
                statusLbl.Text = "Connection succeeded.";
            }
            catch (Exception ex)
            {
                statusLbl.ForeColor = Color.Red;
                statusLbl.Text = ex.Message;
            }
            finally
            {
                // Restores the cursor even when Open throws.
                Cursor = Cursors.Default;
            }

            // The event is null when nothing has subscribed.
            if (ConnectionEstablished != null)
            {
                ConnectionEstablished(this, new SqlEventArgs(connectionString));
            }
        }
    }
}
