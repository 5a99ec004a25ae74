/*
 * Lets a user pick people through picker dialogs and turns each confirmed choice into a team
 * entry. Each public method creates a dialog and hooks its OnOk event with a handler that appends
 * to a local list. It then shows the dialog with the known application users and returns that same
 * list. AddUser builds a TeamEntity of class "User" from the matching application user when the
 * picked user is marked as one and is found by name, and from the picked user's own data
 * otherwise. GetUser does that name lookup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ActiveDirecoryObjectPicker;
using Belvelio.DataTypes;

public class ActiveDirectoryHelper
{
    /// <summary>
    /// The returned list starts empty and only the OnOk handler adds to it, so it holds nothing
    /// unless a confirmation with a selected user happens.
    /// </summary>
    public static IList<TeamEntity> AddUser(Control owner, List<UserEntity> appUsers)
    {
        IList<TeamEntity> list = new List<TeamEntity>();

        ActiveDirectoryObjectPickerDialog dialog = new ActiveDirectoryObjectPickerDialog();

        // The handler closes over list, so entries it adds land in the same object this method
        // returns to the caller.
        dialog.OnOk += delegate
                        {
                            AdUser user = dialog.SelectedUser;
                            if (null != user)
                            {
                                TeamEntity newTeam = null;
                                if (!user.IsAppUser)
                                {
                                    // When the picker supplies no UPN, one is built from the name
                                    // and the current process's domain, e.g. name "user1" in
                                    // domain "CORP" gives "user1@CORP".
                                    newTeam = new TeamEntity() 
                                                {
                                                    ADPath = "User",
                                                    Class = "User",
                                                    Name = user.Name,
                                                    UPN = (!string.IsNullOrEmpty(user.UPN)) ? user.UPN : user.Name + "@" + Environment.UserDomainName
                                                };
                                }
                                else 
                                {
                                    // An application user found by name supplies its own stored
                                    // Name and UPN. With no match, the code falls back to exactly
                                    // the values used for a non-application user.
                                    UserEntity cmUser = GetUser(user.Name, appUsers);
                                    if (null != cmUser)
                                    {
                                        newTeam = new TeamEntity() 
                                                    {
                                                        ADPath = "User",
                                                        Class = "User",
                                                        Name = cmUser.Name,
                                                        UPN = cmUser.UPN
                                                    };
                                    }
                                    else 
                                    {
                                        newTeam = new TeamEntity() 
                                                    {
                                                        ADPath = "User",
                                                        Class = "User",
                                                        Name = user.Name,
                                                        UPN = (!string.IsNullOrEmpty(user.UPN)) ? user.UPN : user.Name + "@" + Environment.UserDomainName
                                                    };
                                    }
                                }
                                list.Add(newTeam);
                            }
                            else
                            {
                                // Without a selection nothing is added, and this message is the
                                // only effect of the confirmation.
                                MessageBox.Show("A user must be selected");
                            }
                        };

        dialog.ShowDialog(appUsers);
        return list;
    }

    /// <summary>
    /// Linear, case-sensitive scan that returns the first user whose Name equals name, or null when
    /// none does.
    /// </summary>
    static UserEntity GetUser(string name, List<UserEntity> appUsers)
    { 
        foreach(UserEntity user in appUsers)
        {
            if (user.Name == name)
                return user;
        }
        return null;
    }

    /// <summary>
    /// For internal use only! 
    /// </summary>
    /// <returns></returns>
    public static IList<TeamEntity> NewUser(Control owner, List<UserEntity> appUsers)
    {
        IList<TeamEntity> list = new List<TeamEntity>();
        
        NewUserObjectPickerDialog dialog = new NewUserObjectPickerDialog();

        // The selected UserEntity is added to the TeamEntity list as it is, with no conversion or
        // new TeamEntity built, and a null selection only shows a message.
        dialog.OnOk += delegate
        {
            UserEntity user = dialog.SelectedUser;
            if (null != user)
                list.Add(user);
            else
            {
                MessageBox.Show("A user must be selected");
            }
        };

        dialog.ShowDialog(appUsers);
        return list;
    }
}
