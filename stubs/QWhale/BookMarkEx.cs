// Stand-in for the QWhale editor's text-source bookmark (QWhale.Editor.TextSource): a named bookmark at
// a line, with a description and a link (the position its constructor takes is not kept: nothing reads it).
namespace QWhale.Editor.TextSource
{
    public interface IBookMarkEx
    {
        int Line { get; set; }
        int Index { get; set; }
        string Name { get; set; }
        string Description { get; set; }
        string Url { get; set; }
    }

    public class BookMarkEx : IBookMarkEx
    {
        public BookMarkEx()
        {
        }

        public BookMarkEx(int line, int pos, int index, string name, string description, string url)
        {
            Line = line;
            Index = index;
            Name = name;
            Description = description;
            Url = url;
        }

        public int Line { get; set; }
        public int Index { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Url { get; set; }
    }
}
