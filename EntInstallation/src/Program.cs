using System;
using System.Windows.Forms;

namespace EntInstallation
{
    static class Program
    {
        /// <summary>
        /// Starts the setup wizard; the -a switch marks the user as administrator.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new InstallationForm(Array.IndexOf(args, "-a") >= 0));
        }
    }
}
