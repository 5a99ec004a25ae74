using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belvelio.DataTypes;

namespace ActiveDirecoryObjectPicker
{
    /// <summary>
    /// Hosts the users picker. Each Add press raises OnOk with the user picked at that moment (null
    /// when the text box does not hold a picked user); Close ends the dialog.
    /// </summary>
    public class ActiveDirectoryObjectPickerDialog : Form
    {
        private UsersPickerControl picker;

        public event EmptyEventArgs OnOk;

        public AdUser SelectedUser { get; private set; }

        public ActiveDirectoryObjectPickerDialog()
        {
            Text = "Select User";
        }

        public DialogResult ShowDialog(List<UserEntity> appUsers)
        {
            picker = new UsersPickerControl(appUsers);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            Button addBtn = new Button { Text = "Add", Location = new Point(picker.Width - 170, picker.Bottom) };
            Button closeBtn = new Button { Text = "Close", Location = new Point(picker.Width - 85, picker.Bottom) };
            addBtn.Click += delegate
            {
                SelectedUser = picker.IsUserSelected() ? picker.SelectedUser : null;
                if (OnOk != null)
                    OnOk();
            };
            closeBtn.Click += delegate { Close(); };

            Controls.Add(picker);
            Controls.Add(addBtn);
            Controls.Add(closeBtn);
            CancelButton = closeBtn;
            ClientSize = new Size(picker.Width, addBtn.Bottom + 10);
            return ShowDialog();
        }
    }
}
