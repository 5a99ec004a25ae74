using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belvelio.DataTypes;

namespace ActiveDirecoryObjectPicker
{
    /// <summary>
    /// Picks a user with the users picker and offers it as a new application user. Each Add press
    /// raises OnOk with that user (null when none is picked); Close ends the dialog.
    /// </summary>
    public class NewUserObjectPickerDialog : Form
    {
        private UsersPickerControl picker;

        public event EmptyEventArgs OnOk;

        public UserEntity SelectedUser { get; private set; }

        public DialogResult ShowDialog(List<UserEntity> appUsers)
        {
            picker = new UsersPickerControl(appUsers);
            Text = "New User";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            Button addBtn = new Button { Text = "Add", Location = new Point(picker.Width - 170, picker.Bottom) };
            Button closeBtn = new Button { Text = "Close", Location = new Point(picker.Width - 85, picker.Bottom) };
            addBtn.Click += delegate
            {
                SelectedUser = null;
                if (picker.IsUserSelected())
                {
                    AdUser user = picker.SelectedUser;
                    SelectedUser = new UserEntity
                    {
                        Name = user.Name,
                        UPN = !string.IsNullOrEmpty(user.UPN) ? user.UPN : user.Name + "@" + Environment.UserDomainName
                    };
                }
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
