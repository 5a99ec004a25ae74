/*
 * Builds a fixed-size modal box that wraps a caller's control in a panel with OK and Cancel
 * buttons, and reports the outcome through two events. The submitted flag connects the two ways
 * out. SubmitOK sets it before closing, and OnFormClosed reads it to decide whether the close
 * counts as a cancel. So one showing raises at most one of the two events.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ActiveDirecoryObjectPicker
{
    /// <summary>
    /// A modal box around one content control with OK and Cancel. The content sits in a panel, so
    /// content.Parent.Parent is this form. OK raises OnOk; Cancel or closing the box raises OnCancel.
    /// </summary>
    public class PopUpConfirmationForm : Form
    {
        private bool submitted;

        public event EmptyEventArgs OnOk;
        public event EmptyEventArgs OnCancel;

        public PopUpConfirmationForm(string title, Control content)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;

            // The panel is at least 250 wide so both buttons fit. For example, content 200×100
            // gives a panel right edge of 260, OK at x 100, Cancel at x 185 and a client width of
            // 270.
            Panel contentPanel = new Panel { Location = new Point(10, 10), Size = new Size(Math.Max(content.Width, 250), content.Height) };
            content.Dock = DockStyle.Fill;
            contentPanel.Controls.Add(content);

            Button okBtn = new Button { Text = "OK", Location = new Point(contentPanel.Right - 160, contentPanel.Bottom + 10) };
            Button cancelBtn = new Button { Text = "Cancel", Location = new Point(contentPanel.Right - 75, contentPanel.Bottom + 10) };
            okBtn.Click += delegate { SubmitOK(); };
            cancelBtn.Click += delegate { Close(); };

            Controls.Add(contentPanel);
            Controls.Add(okBtn);
            Controls.Add(cancelBtn);
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
            ClientSize = new Size(contentPanel.Right + 10, okBtn.Bottom + 10);
        }

        public void SubmitOK()
        {
            // Set before Close, otherwise OnFormClosed would also raise OnCancel after OnOk.
            submitted = true;
            DialogResult = DialogResult.OK;
            if (OnOk != null)
                OnOk();
            Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (!submitted && OnCancel != null)
                OnCancel();
        }
    }

    public static class FormCreator
    {
        /// <summary>
        /// Only constructs the form; the caller subscribes to its events and shows it.
        /// </summary>
        public static PopUpConfirmationForm CreatePopUpConfirmationForm(string title, Control content)
        {
            return new PopUpConfirmationForm(title, content);
        }
    }
}
