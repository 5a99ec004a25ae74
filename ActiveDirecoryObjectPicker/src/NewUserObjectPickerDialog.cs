using System;
using Belvelio.DataTypes;

namespace ActiveDirecoryObjectPicker
{
    /// <summary>
    /// The users picker offering the picked user as a new application user: SelectedUser is that user
    /// as a UserEntity (null when none is picked).
    /// </summary>
    public class NewUserObjectPickerDialog : ActiveDirectoryObjectPickerDialog
    {
        public NewUserObjectPickerDialog()
        {
            Text = "New User";
        }

        public new UserEntity SelectedUser
        {
            get
            {
                AdUser user = base.SelectedUser;
                if (user == null)
                    return null;
                return new UserEntity
                {
                    Name = user.Name,
                    UPN = !string.IsNullOrEmpty(user.UPN) ? user.UPN : user.Name + "@" + Environment.UserDomainName
                };
            }
        }
    }
}
