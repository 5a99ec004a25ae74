// Stand-in for the QWhale editor's text-source bookmark (QWhale.Editor.TextSource): a named bookmark
// (of what its constructor takes only the name is kept: nothing reads the rest).
namespace QWhale.Editor.TextSource
{
    public interface IBookMarkEx
    {
        string Name { get; set; }
    }

    public class BookMarkEx : IBookMarkEx
    {
        public BookMarkEx()
        {
        }

        public BookMarkEx(int line, int pos, int index, string name, string description, string url)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
}
