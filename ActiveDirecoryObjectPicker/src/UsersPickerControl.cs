/*
 * A WinForms control that lets someone pick one user account from a source chosen in a combo box:
 * the application user list passed to the constructor, the current domain, or the local machine.
 * On load it fills the combo with the sources it can reach, and the Search button routes to a
 * search for the selected source's ContextType. Each search filters on the text box contents.
 * Exactly one match is accepted at once, several open a modal list popup, and none shows a message
 * and clears the box. The pick is kept in SelectedUser and echoed into the text box as "[Name]",
 * and IsUserSelected checks that both still agree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvelio.DataTypes;

namespace ActiveDirecoryObjectPicker
{
    internal class UsersPickerControl : UserControl
    {
        private List<UserEntity> AppUsers; 
        
        public UsersPickerControl(List<UserEntity> appUsers)
        {
            AppUsers = appUsers;
            InitializeComponent();
        }
        /// <summary>
        /// Set by a single-match search or a popup OK and cleared by popup Cancel; its bracketed
        /// Name is what IsUserSelected expects to find in selectedUserTb.
        /// </summary>
        public AdUser SelectedUser { get; private set; }

        /// <summary>
        /// Builds the source list in a fixed order: the application directory first, then the
        /// domain, then the local machine. A lookup that throws is reported in a message box and
        /// leaves its name empty, which suppresses the matching entry below.
        /// </summary>
        private void UsersPickerControl_Load(object sender, EventArgs e)
        {
            string hostDomainName = string.Empty;
            string machineName = string.Empty;
            try
            {
                hostDomainName = Environment.UserDomainName;
            }
            catch (PlatformNotSupportedException exc)
            {
                MessageBox.Show("PlatformNotSupportedException:" + exc.Message);
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show("InvalidOperationException:" + ex.Message);
            }

            try
            {
                machineName = Environment.MachineName;
            }
            catch (InvalidOperationException ex)
            {
                MessageBox.Show("InvalidOperationException:" + ex.Message);
            }


            usersSourceComboBox.Items.Add(new UsersLocation(ContextType.ApplicationDirectory, "Belvelio Users"));

            // Creating a domain context tests whether a domain can be reached; on
            // PrincipalException the domain name is cleared so no Domain entry is offered. The
            // context object is not used afterwards.
            try
            {
                PrincipalContext pc = new PrincipalContext(ContextType.Domain);
            }
            catch (PrincipalException)
            {
                hostDomainName = string.Empty;
            }

            // A user domain name equal to the machine name is not offered as a domain.
            if (hostDomainName != string.Empty && hostDomainName != machineName)
            {
                usersSourceComboBox.Items.Add(new UsersLocation(ContextType.Domain, hostDomainName + " [Domain]"));
            }

            // Without a machine name there is no Local entry.
            if (machineName != string.Empty)
                usersSourceComboBox.Items.Add(new UsersLocation(ContextType.Machine, machineName + " [Local]"));



            // The application entry is always added above, so the first item, the application
            // users, becomes the default source.
            if (usersSourceComboBox.Items.Count > 0)
                usersSourceComboBox.SelectedItem = usersSourceComboBox.Items[0];
        }

        private void searchUsersBtn_Click(object sender, EventArgs e)
        {
            SearchUser();
        }

        /// <summary>
        /// Does nothing when no source is selected. Any exception thrown by the chosen search is
        /// caught here and not shown.
        /// </summary>
        public void SearchUser()
        {
            try
            {
                //Get user source
                UsersLocation selectedSource = usersSourceComboBox.SelectedItem as UsersLocation;
                if (selectedSource == null)
                    return;

                switch (selectedSource.ContextType)
                {
                    case ContextType.Domain:
                        SearchDomain();
                        break;
                    case ContextType.Machine:
                        SearchMachine();
                        break;
                    case ContextType.ApplicationDirectory:
                        SearchAppUsers();
                        break;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Matches the lowercased, trimmed filter as a substring of each lowercased, trimmed Name
        /// and keeps each name once; an empty filter matches every name. Example: filter "an" over
        /// names "Ann", "Dan", "Ann" gives ["Ann", "Dan"], so the popup opens. Text still holding a
        /// bracketed earlier pick is searched literally, brackets included.
        /// </summary>
        private void SearchAppUsers()
        {
            string selectedUserFilterString = selectedUserTb.Text.ToLower().Trim();

            //filter results according to filter string, but keep only unique names
            List<string> distinctNames = new List<string>();
            foreach (var user in AppUsers)
            {
                // Only UPNs ending in "@Cx" count, and a name already in the list is skipped, so
                // duplicates in AppUsers collapse to one choice.
                if (user.UPN.EndsWith("@Cx") && !distinctNames.Contains(user.Name) && user.Name.ToLower().Trim().Contains(selectedUserFilterString.ToLower().Trim()))
                    distinctNames.Add(user.Name);
            }

            //if we found only one user -> accept the user
            if (distinctNames.Count() == 1)
            {
                String userFound = distinctNames.FirstOrDefault();
                // Application picks carry only a name, with no UPN, and are flagged IsAppUser.
                SelectedUser = new AdUser
                {
                    Name = userFound,
                    IsAppUser = true
                };
                selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
            }
            else
            {
                //we found more than one users - open a popup and let the user to chose user from - it will select it, and the next time the "IsUserSelected" will be true
                if (distinctNames.Count() > 1)
                {
                    ShowUserListForAppUsers(distinctNames);
                }
                else
                {
                    MessageBox.Show(this, "User name cannot be found", "Name Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    selectedUserTb.Text = String.Empty;
                    selectedUserTb.Focus();
                }
            }

        }

        /// <summary>
        /// Turns the text into a prefix wildcard by appending "*" and collapsing "**". For example,
        /// "jo" becomes "jo*", and "jo*" becomes "jo**" and then "jo*". Text starting with "[" (an
        /// earlier pick) becomes "*", as does empty text, and "*" matches every enabled user.
        /// </summary>
        private void SearchDomain()
        {
            string selectedUserFilterString = selectedUserTb.Text + "*";
            selectedUserFilterString = selectedUserFilterString.Replace("**", "*");
            if (selectedUserFilterString.StartsWith("["))
                selectedUserFilterString = "*";

            // The popup for several matches is shown inside this block, and its list is built with
            // ToList there, so the principals are read before the context is disposed.
            using (PrincipalContext pc = new PrincipalContext(ContextType.Domain))
            {
                PrincipalSearchResult<Principal> allSamNames=null;
                PrincipalSearchResult<Principal> allNames=null;
                using (UserPrincipal allUser = new UserPrincipal(pc))
                using (var ps = new PrincipalSearcher(allUser))
                {
                    // Two separate searches are used because a query-by-example filter ANDs its
                    // set properties. Searching SamAccountName and Name separately gives an OR.
                    // Both searches are limited to enabled accounts.
                    ps.QueryFilter.SamAccountName = selectedUserFilterString;
                    ((UserPrincipal)ps.QueryFilter).Enabled = true;
                    allSamNames = ps.FindAll();
                }
                using (UserPrincipal allUser2 = new UserPrincipal(pc))
                using (var ps2 = new PrincipalSearcher(allUser2))
                {
                    ps2.QueryFilter.Name = selectedUserFilterString;
                    ((UserPrincipal)ps2.QueryFilter).Enabled = true;
                    allNames = ps2.FindAll();
                }


                // Merges the two result sets and removes duplicates by Guid. For example, account
                // "john" with display name "John Smith" matches "jo*" in both searches but counts
                // once.
                var comparer = new PrincipalComparer<Principal>();
                var found = allNames.Concat(allSamNames).Distinct(comparer);
                // found is a deferred query, so each Count() and FirstOrDefault() enumerates it
                // again.
                if (found.Count() == 1)
                {
                    var userFound = found.FirstOrDefault();
                    // Prefers the account name and falls back to the display Name when
                    // SamAccountName is empty.
                    SelectedUser = new AdUser
                                    {
                                        Name = string.IsNullOrEmpty(userFound.SamAccountName) ? userFound.Name : userFound.SamAccountName,
                                        UPN = userFound.UserPrincipalName
                                    };
                    selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
                }
                else
                {
                    if (found.Count() > 1)
                    {
                        ShowUserListForDomain(found);
                    }
                    else
                    {
                        MessageBox.Show(this, "User name cannot be found", "Name Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        selectedUserTb.Text = String.Empty;
                        selectedUserTb.Focus();
                    }
                }
                
            }

        }

        private void SearchMachine()
        {
            // Binds to the local computer through the WinNT provider; the schema filter limits
            // enumeration to User objects.
            String machinePath = String.Format("WinNT://{0},computer", Environment.MachineName);
            DirectoryEntry machineEntry = new DirectoryEntry(machinePath);
            machineEntry.Children.SchemaFilter.Add("User");
            List<string> users = new List<string>();
            foreach (DirectoryEntry child in machineEntry.Children)
            {
                // Case-insensitive substring match on the account name. Bit 0x0002 of UserFlags is
                // the account-disabled flag, so disabled accounts are skipped.
                if (child.Name.ToLower().Contains(selectedUserTb.Text.ToLower().Trim())
                    && ((int)child.Properties["UserFlags"].Value & 0x0002) != 0x0002)
                {
                    users.Add(child.Name);
                }
            }

            if (users.Count() == 1)
            {
                String userFound = users.FirstOrDefault();
                // Local picks carry only a name: no UPN, and IsAppUser stays false.
                SelectedUser = new AdUser
                {
                    Name = userFound
                };
                selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
            }
            else
            {
                if (users.Count() > 1)
                {
                    ShowUserListForLocal(users);
                }
                else
                {
                    MessageBox.Show(this, "User name cannot be found", "Name Not Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    selectedUserTb.Text = String.Empty;
                    selectedUserTb.Focus();
                }
            }
        }

        /// <summary>
        /// Lists the principals sorted by Name in a modal confirmation popup. Because DataSource is
        /// set without a ValueMember, SelectedValue is the Principal object itself.
        /// </summary>
        private void ShowUserListForDomain(IEnumerable<Principal> all)
        {
            ListBox usersBox = new ListBox
            {
                ScrollAlwaysVisible = true,
                DataSource = all.OrderBy(user => user.Name).ToList(),
                Height = 350
            };
            //Handle events.
            usersBox.DoubleClick += (e, u) =>
            {
                // A double-click on an item confirms through the hosting popup. This relies on the
                // list sitting two parent levels below the PopUpConfirmationForm; otherwise the
                // double-click does nothing.
                if (usersBox.SelectedIndex >= 0)
                {
                    PopUpConfirmationForm formParent = usersBox.Parent.Parent as PopUpConfirmationForm;
                    if (formParent != null)
                        formParent.SubmitOK();
                }
            };

            //Create popup with control inside.
            var resultForm = FormCreator.CreatePopUpConfirmationForm("Select User", usersBox);
            resultForm.OnOk += () =>
            {
                // The text is cleared first. If no item is selected, SelectedUser keeps its
                // earlier value and that value's bracketed name is written back.
                selectedUserTb.Text = string.Empty;
                // The chosen principal is disposed once its names have been copied into the
                // AdUser.
                using (var principal = usersBox.SelectedValue as Principal)
                {
                    if (principal != null)
                        SelectedUser = new AdUser
                        {
                            Name = string.IsNullOrEmpty(principal.SamAccountName) ? principal.Name : principal.SamAccountName,
                            UPN = principal.UserPrincipalName
                        };
                }

                if (SelectedUser != null)
                    selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
            };
            // Cancel clears both the text and SelectedUser, so IsUserSelected then returns false.
            resultForm.OnCancel += () =>
            {
                selectedUserTb.Text = string.Empty;
                SelectedUser = null;
            };
            resultForm.ShowDialog();
        }

        /// <summary>
        /// Same popup flow as the domain list, but over plain names, so SelectedValue is the name
        /// string.
        /// </summary>
        private void ShowUserListForLocal(List<string> all)
        {
            ListBox usersBox = new ListBox
            {
                ScrollAlwaysVisible = true,
                DataSource = all.OrderBy(user => user).ToList(),
                Height = 350
            };
            //Handle events.
            usersBox.DoubleClick += (e, u) =>
            {
                if (usersBox.SelectedIndex >= 0)
                {
                    PopUpConfirmationForm formParent = usersBox.Parent.Parent as PopUpConfirmationForm;
                    if (formParent != null)
                        formParent.SubmitOK();
                }
            };

            //Create popup with control inside.
            var resultForm = FormCreator.CreatePopUpConfirmationForm("Select User", usersBox);
            resultForm.OnOk += () =>
            {
                selectedUserTb.Text = string.Empty;
                if (usersBox.SelectedValue != null)
                    SelectedUser = new AdUser
                    {
                        Name = usersBox.SelectedValue.ToString()
                    };
                if (SelectedUser != null)
                    selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
            };
            resultForm.OnCancel += () =>
            {
                selectedUserTb.Text = string.Empty;
                SelectedUser = null;
            };
            resultForm.ShowDialog();
        }

        /// <summary>
        /// Same popup flow over application user names; the result is flagged IsAppUser.
        /// </summary>
        private void ShowUserListForAppUsers(List<string> all)
        {
            ListBox usersBox = new ListBox
            {
                ScrollAlwaysVisible = true,
                DataSource = all.OrderBy(user => user).ToList(),
                Height = 350
            };
            //Handle events.
            usersBox.DoubleClick += (e, u) =>
            {
                if (usersBox.SelectedIndex >= 0)
                {
                    PopUpConfirmationForm formParent = usersBox.Parent.Parent as PopUpConfirmationForm;
                    if (formParent != null)
                        formParent.SubmitOK();
                }
            };

            //Create popup with control inside.
            var resultForm = FormCreator.CreatePopUpConfirmationForm("Select User", usersBox);
            resultForm.OnOk += () =>
            {
                selectedUserTb.Text = string.Empty;
                if (usersBox.SelectedValue != null)
                    SelectedUser = new AdUser
                    {
                        Name = usersBox.SelectedValue.ToString(),
                        IsAppUser = true
                    };

                if (SelectedUser != null)
                    selectedUserTb.Text = string.Format(@"[{0}]", SelectedUser.Name);
            };
            resultForm.OnCancel += () =>
            {
                selectedUserTb.Text = string.Empty;
                SelectedUser = null;
            };
            resultForm.ShowDialog();
        }


        /// <summary>
        /// Returns true only when a user is set and the text box still reads exactly "[Name]".
        /// Example: picking "jdoe" sets "[jdoe]" and returns true, but editing the box to "[jdoe"
        /// returns false even though SelectedUser is unchanged.
        /// </summary>
        public bool IsUserSelected()
        {
            if (SelectedUser != null && string.Equals(selectedUserTb.Text, string.Format(@"[{0}]", SelectedUser.Name)))
                return true;
            return false;

        }

        /// <summary>
        /// Disposes the designer component container, when present, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.usersSourceComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.selectedUserTb = new System.Windows.Forms.TextBox();
            this.searchUsersBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // usersSourceComboBox
            // 
            this.usersSourceComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.usersSourceComboBox.Location = new System.Drawing.Point(112, 23);
            this.usersSourceComboBox.Name = "usersSourceComboBox";
            this.usersSourceComboBox.Size = new System.Drawing.Size(193, 21);
            this.usersSourceComboBox.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Location:";
            // 
            // selectedUserTb
            // 
            this.selectedUserTb.Location = new System.Drawing.Point(112, 63);
            this.selectedUserTb.Name = "selectedUserTb";
            this.selectedUserTb.Size = new System.Drawing.Size(193, 20);
            this.selectedUserTb.TabIndex = 7;
            // 
            // searchUsersBtn
            // 
            this.searchUsersBtn.Location = new System.Drawing.Point(24, 60);
            this.searchUsersBtn.Name = "searchUsersBtn";
            this.searchUsersBtn.Size = new System.Drawing.Size(75, 23);
            this.searchUsersBtn.TabIndex = 6;
            this.searchUsersBtn.Text = "Search Users";
            this.searchUsersBtn.Click += new System.EventHandler(this.searchUsersBtn_Click);
            // 
            // UsersPickerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.selectedUserTb);
            this.Controls.Add(this.searchUsersBtn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.usersSourceComboBox);
            this.Name = "UsersPickerControl";
            this.Size = new System.Drawing.Size(321, 173);
            this.Load += new System.EventHandler(this.UsersPickerControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ComboBox usersSourceComboBox;
        private Label label1;
        private TextBox selectedUserTb;
        private Button searchUsersBtn;

        /// <summary>
        /// A combo box item that pairs a search context with its label; ToString supplies the text
        /// the combo displays.
        /// </summary>
        private class UsersLocation{
            public ContextType ContextType { get; private set; }
            public string Name { get; private set; }

            internal UsersLocation(ContextType contextType, string name)
            {
                ContextType = contextType;
                Name = name;
            }

            public override string ToString()
            {
                return Name;
            }
        }
        /// <summary>
        /// Compares principals by their directory Guid so that one account found by both domain
        /// searches counts once.
        /// </summary>
        private class PrincipalComparer<T> : IEqualityComparer<Principal>
        {
            public bool Equals(Principal u1, Principal u2)
            {
                return u1.Guid == u2.Guid;
            }

            public int GetHashCode(Principal u)
            {
                return u.Guid.GetHashCode();
            }
        }
    }
}
