using System;
using System.Configuration;
using System.IO;
using System.Web;
using System.Xml;

namespace FT
{
    /// <summary>
    /// Base of the site's pages.
    /// </summary>
    public class BasePage : System.Web.UI.Page
    {
    }

    /// <summary>
    /// Site settings read from web.config.
    /// </summary>
    public static class ConfigManager
    {
        public static readonly string EXCHANGE_CAPTION = ConfigurationManager.AppSettings["EXCHANGE_CAPTION"];
        public static readonly string RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_PERCENTAGE = ConfigurationManager.AppSettings["RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_PERCENTAGE"];
        public static readonly string RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_ABSOLUTE = ConfigurationManager.AppSettings["RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_ABSOLUTE"];
    }

    /// <summary>
    /// Writes failures to App_Data/ErrorLog.txt.
    /// </summary>
    public static class ErrorLog
    {
        /// <summary>
        /// Appends a dated line with page, method and message, and the stack trace when strStackTraceStatus is ON.
        /// </summary>
        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
        {
            string strLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + strPage + " " + strMethod + ": " + ex.Message;
            if (strStackTraceStatus == "ON")
                strLine += Environment.NewLine + ex.StackTrace;
            File.AppendAllText(HttpRuntime.AppDomainAppPath + "App_Data/ErrorLog.txt", strLine + Environment.NewLine);
        }
    }

    /// <summary>
    /// Request helpers.
    /// </summary>
    public static class Utility
    {
        private static string UserAgent
        {
            get { return HttpContext.Current.Request.UserAgent ?? ""; }
        }

        /// <summary>
        /// A phone's user agent; a tablet is not a mobile.
        /// </summary>
        public static bool IsMobileDevice()
        {
            return !IsTabletDevice() && (UserAgent.Contains("Mobile") || UserAgent.Contains("iPhone"));
        }

        /// <summary>
        /// An iPad, a tablet, or an Android device that does not say Mobile.
        /// </summary>
        public static bool IsTabletDevice()
        {
            return UserAgent.Contains("iPad") || UserAgent.Contains("Tablet") || (UserAgent.Contains("Android") && !UserAgent.Contains("Mobile"));
        }

        /// <summary>
        /// The link tag of CSS/strName.css.
        /// </summary>
        public static string IncludeCSS(string strName)
        {
            return "<link rel=\"stylesheet\" type=\"text/css\" href=\"" + VirtualPathUtility.ToAbsolute("~/CSS/" + strName + ".css") + "\" />";
        }
    }

    /// <summary>
    /// Message codes from App_Data/MsgCodes.xml.
    /// </summary>
    public static class MsgManager
    {
        /// <summary>
        /// Whether the message code is set to display.
        /// </summary>
        public static bool GetMsgCodeDisplayValue(string strMsgCode)
        {
            XmlDocument objMsgCodes = new XmlDocument();
            objMsgCodes.Load(HttpRuntime.AppDomainAppPath + "App_Data/MsgCodes.xml");
            foreach (XmlElement objMsgCode in objMsgCodes.DocumentElement.ChildNodes)
                if (objMsgCode.GetAttribute("Code") == strMsgCode)
                    return objMsgCode.GetAttribute("Display") == "Y";
            return false;
        }
    }
}
