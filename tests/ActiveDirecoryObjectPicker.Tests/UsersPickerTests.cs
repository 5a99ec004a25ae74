/*
 * Drives a picker control, built over four application users and hosted in a shown form, through
 * its filter text box. SearchUser with a single match selects that user and writes the name in
 * brackets into the filter. With several matches it opens a PopUpConfirmationForm, which a timer
 * answers from inside the call. The second test expects "anna" to list anna and Hanna but not
 * annabel, although annabel's name also contains the filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ActiveDirecoryObjectPicker;
using Belvelio.DataTypes;
using Xunit;

namespace ActiveDirecoryObjectPicker.Tests
{
    /// <summary>Searches the application users from the picker's first source (needs a display).</summary>
    public class UsersPickerTests : IDisposable
    {
        /// <summary>
        /// Disposing this form in Dispose also disposes the picker, because the picker is one of
        /// its child controls.
        /// </summary>
        private readonly Form host = new Form();
        private readonly UsersPickerControl picker = new UsersPickerControl(new List<UserEntity>
        {
            new UserEntity { Name = "anna", UPN = "anna@Cx" },
            new UserEntity { Name = "annabel", UPN = "annabel@corp" },
            new UserEntity { Name = "Hanna", UPN = "hanna@Cx" },
            new UserEntity { Name = "bob", UPN = "bob@Cx" }
        });

        public UsersPickerTests()
        {
            host.Controls.Add(picker);
            host.Show();
        }

        public void Dispose()
        {
            host.Dispose();
        }

        /// <summary>
        /// Looks up the child control by the name "selectedUserTb"; the cast fails if that control
        /// is renamed or is not a TextBox.
        /// </summary>
        private TextBox Filter { get { return (TextBox)picker.Controls["selectedUserTb"]; } }

        [Fact]
        public void OneMatchingApplicationUserIsSelected()
        {
            Filter.Text = "BO";
            picker.SearchUser();

            Assert.Equal("bob", picker.SelectedUser.Name);
            Assert.True(picker.SelectedUser.IsAppUser);
            Assert.Equal("[bob]", Filter.Text);
            Assert.True(picker.IsUserSelected());
            // Without the closing bracket IsUserSelected turns false, so the bracketed text is
            // what marks a selection.
            Filter.Text = "[bob";
            Assert.False(picker.IsUserSelected());
        }

        [Fact]
        public void SeveralMatchesArePickedFromAListOfApplicationUsersOnly()
        {
            string[] listed = null;
            // A Windows Forms timer ticks on this thread's message loop, so the handler runs while
            // SearchUser is still waiting on the popup. It polls every 100 ms and stops at the
            // first tick that finds the popup.
            var timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                PopUpConfirmationForm popup = Application.OpenForms.OfType<PopUpConfirmationForm>().FirstOrDefault();
                if (popup == null)
                    return;
                timer.Stop();
                // The list is taken as the first child of the popup's first control; index 1 picks
                // "Hanna", the second listed name.
                ListBox list = (ListBox)popup.Controls[0].Controls[0];
                listed = list.Items.Cast<string>().ToArray();
                list.SelectedIndex = 1;
                popup.SubmitOK();
            };
            timer.Start();

            Filter.Text = "anna";
            picker.SearchUser();

            // If the popup never appeared, listed is still null and this assertion fails.
            Assert.Equal(new[] { "anna", "Hanna" }, listed);
            Assert.Equal("Hanna", picker.SelectedUser.Name);
            Assert.Equal("[Hanna]", Filter.Text);
        }
    }
}
