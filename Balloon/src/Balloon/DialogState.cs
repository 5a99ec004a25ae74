/*
 * Names two dialog modes, adding and editing, fixed at values 0 and 1.
 */
namespace Balloon
{
    public enum DialogState
    {
        Adding=0, Editing=1
    }
}
