/*
 * Extends IBookMarkEx with a settable Visible flag and declares a delegate taking one bool.
 */
using QWhale.Editor.TextSource;

namespace Lordavio.UI.Controls
{
    public delegate void BoolleanHandler(bool value);

    public interface ICxBookMarkEx : IBookMarkEx
    {
        bool Visible
        {
            get;
            set;
        }
    }

}
