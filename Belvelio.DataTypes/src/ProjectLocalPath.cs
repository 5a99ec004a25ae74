/*
 * Implements IProjectPath with a path fixed at construction; the property has no setter, so the
 * value cannot change afterwards.
 */
namespace Belvelio.DataTypes
{
    public class ProjectLocalPath : IProjectPath
    {
        private string _path;

        public ProjectLocalPath(string path)
        {
            _path = path;
        }

        public string Path 
        { 
            get 
            { 
                return _path; 
            } 
        }
    }
}
