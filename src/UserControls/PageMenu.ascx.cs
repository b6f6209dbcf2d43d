/*
 * Fills the control's divMenu with one anchor per page element under each section of
 * App_Data/PageMenu.xml whose Name attribute equals strSection, in document order. Any exception
 * goes to the error log instead of the page, so anchors added before a failure stay in the menu.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Xml;
using FT;
using FT.GenericBL;

public partial class UserControls_PageMenu : System.Web.UI.UserControl
{
    /// <summary>
    /// Renders links to the pages of the menu section, read from App_Data/PageMenu.xml.
    /// </summary>
    /// <param name="strSection"></param>
    public void CreatePageMenu(string strSection)
    {
        try
        {
            XmlDocument objMenu = new XmlDocument();
            objMenu.Load(Server.MapPath("~/App_Data/PageMenu.xml"));
            foreach (XmlElement objSection in objMenu.DocumentElement.ChildNodes)
            {
                // The match is exact and case-sensitive; if several sections share the name, the
                // pages of each are appended in turn.
                if (objSection.GetAttribute("Name") != strSection)
                    continue;
                foreach (XmlElement objPage in objSection.ChildNodes)
                {
                    HtmlAnchor lnkPage = new HtmlAnchor();
                    lnkPage.HRef = ResolveUrl(objPage.GetAttribute("Url"));
                    lnkPage.InnerText = objPage.GetAttribute("Title");
                    divMenu.Controls.Add(lnkPage);
                }
            }
        }
        catch (Exception ex)
        {
            // The stack trace is written only when EXCEPTION_STACKTRACE_STATUS is exactly ON.
            ErrorLog.WriteLog("PageMenu.ascx", "CreatePageMenu", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
}
