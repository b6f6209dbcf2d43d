using System.Collections.Generic;
using System.Configuration;
using System.Linq;

namespace FT.GenericBL
{
    /// <summary>
    /// Framework settings read from web.config.
    /// </summary>
    public static class GenericConfigManager
    {
        public static readonly string EXCEPTION_STACKTRACE_STATUS = ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
        public static readonly string FUNDSVIEW_NEW_T5 = ConfigurationManager.AppSettings["FUNDSVIEW_NEW_T5"];
        /// <summary>
        /// The manager versions that get the 10X+CRP layout, keyed by version.
        /// </summary>
        public static readonly Dictionary<string, string> MANAGER_VERSION_10XPLUSCRP_LIST =
            ConfigurationManager.AppSettings["MANAGER_VERSION_10XPLUSCRP_LIST"].Split(',').ToDictionary(strVersion => strVersion.Trim());
    }

    /// <summary>
    /// Where a user's data lives: the database and the RMS query service's queue.
    /// </summary>
    public class UserInfo
    {
        public string OMConString
        {
            get { return ConfigurationManager.AppSettings["OMConString"]; }
        }

        public string RMSMsmqpath
        {
            get { return ConfigurationManager.AppSettings["RMSMsmqpath"]; }
        }
    }
}
