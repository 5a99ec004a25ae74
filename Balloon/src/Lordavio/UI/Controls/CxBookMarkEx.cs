/*
 * Adds a settable visibility flag to the editor library's BookMarkEx and keeps such bookmarks in a
 * list searchable by name. The list's Comments property returns the inner List itself, so callers
 * add and remove items through it, and GetEnumerator lets foreach run over the list directly.
 */
using System.Collections.Generic;
using QWhale.Editor.TextSource;

namespace Lordavio.UI.Controls
{
    public class CxCommentList
    {
        private List<ICxBookMarkEx> comments;

        public CxCommentList()
        {
            comments = new List<ICxBookMarkEx>();
        }

        public List<ICxBookMarkEx> Comments
        {
            get { return comments; }
        }

        /// <summary>
        /// Returns the first item in list order whose Name equals name, or null if none matches.
        /// The loop casts each item to CxBookMarkEx, so every stored item must be of that class.
        /// </summary>
        public ICxBookMarkEx FindByName(string name)
        {
            foreach (CxBookMarkEx bmark in comments)
            {
                if (bmark.Name == name)
                {
                    return bmark;
                }
            }
            return null;
        }

        public IEnumerator<ICxBookMarkEx> GetEnumerator()
        {
            return comments.GetEnumerator();
        }

    }

    public class CxBookMarkEx : BookMarkEx, ICxBookMarkEx
    {
        private bool visible;

        public CxBookMarkEx()
        {
        }

        public CxBookMarkEx(int line, int pos, int index, string name, string description, string url)
            : base(line, pos, index, name, description, url)
        {
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }
    }
}
