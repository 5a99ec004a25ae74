/*
 * Pairs a file name, fixed at construction, with a settable problem count that starts at zero.
 */
using Belvelio.DataTypes;


namespace Belvelio.RalraTia
{
    public class FileData
    {
        string fileName;
        public string FileName
        {
            get { return fileName; }
        }

        int problemsCount;
        public int ProblemsCount
        {
            get { return problemsCount; }
            set { problemsCount = value; }
        }

        public FileData(string fileName)
        {
            this.fileName = fileName;
        }

    }
}
