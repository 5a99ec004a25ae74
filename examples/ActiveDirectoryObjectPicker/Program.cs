using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActiveDirecoryObjectPicker;
using Belvelio.DataTypes;

// Opens the user picker over a few application users. Pick "Belvelio Users", type part of a name,
// press "Search Users", then "Add": each added user is printed; "Close" ends the program.
static class Program
{
    [STAThread]
    static void Main()
    {
        var appUsers = new List<UserEntity>
        {
            new UserEntity { Name = "anna", UPN = "anna@Cx" },
            new UserEntity { Name = "Hanna", UPN = "hanna@Cx" },
            new UserEntity { Name = "bob", UPN = "bob@Cx" }
        };
        var dialog = new ActiveDirectoryObjectPickerDialog();
        dialog.OnOk += () => Console.WriteLine(dialog.SelectedUser == null ? "no user selected" : "added " + dialog.SelectedUser.Name);
        dialog.ShowDialog(appUsers);
    }
}
