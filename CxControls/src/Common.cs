using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;


/// <summary>
/// Page helper of the popup dialogs.
/// </summary>
public class Common
{
    /// <summary>
    /// Gives the page header the title shown by i_Title and adds the meta tags whose values are given.
    /// </summary>
    public void BindPageMetaTags(HtmlHead i_Header, Control i_Title, string i_Description, string i_Keywords, string i_Robots)
    {
        if (i_Header == null)
            return;
        if (i_Title is HtmlContainerControl)
            i_Header.Title = (i_Title as HtmlContainerControl).InnerText;
        else if (i_Title is ITextControl)
            i_Header.Title = (i_Title as ITextControl).Text;
        addMeta(i_Header, "description", i_Description);
        addMeta(i_Header, "keywords", i_Keywords);
        addMeta(i_Header, "robots", i_Robots);
    }

    private void addMeta(HtmlHead i_Header, string i_Name, string i_Content)
    {
        if (i_Content == null)
            return;
        HtmlMeta meta = new HtmlMeta();
        meta.Name = i_Name;
        meta.Content = i_Content;
        i_Header.Controls.Add(meta);
    }
}
