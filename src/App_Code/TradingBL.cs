using System;
using System.Data;
using System.Data.Odbc;
using System.Web;
using FT.GenericBL;

namespace FT.TradingBL
{
    /// <summary>
    /// A trading account's user.
    /// </summary>
    public class User
    {
        public string UserId { get; set; }
        public string GroupId { get; set; }
        /// <summary>
        /// The dealer code.
        /// </summary>
        public string UserCode { get; set; }
        public string GroupCode { get; set; }
        public string ManagerVersion { get; set; }
        public UserInfo UserInfo { get; set; }
    }

    /// <summary>
    /// The session's logged-in user.
    /// </summary>
    public static class SessionManager
    {
        /// <summary>
        /// The session's user; else the user of Session["UserID"], loaded from the database and kept in the session; else null.
        /// </summary>
        public static User GetLoggedinUser
        {
            get
            {
                System.Web.SessionState.HttpSessionState objSession = HttpContext.Current.Session;
                User objUser = (User)objSession["LoggedinUser"];
                string strUserId = Convert.ToString(objSession["UserID"]);
                if (objUser == null && strUserId != "")
                {
                    UserInfo objUserInfo = new UserInfo();
                    DataTable dtUser = Reports.GetTable(objUserInfo.OMConString,
                        "SELECT group_id, user_code, group_code, manager_version FROM users WHERE user_id = ?", strUserId);
                    if (dtUser.Rows.Count > 0)
                    {
                        DataRow drUser = dtUser.Rows[0];
                        objUser = new User { UserId = strUserId, GroupId = Convert.ToString(drUser[0]), UserCode = Convert.ToString(drUser[1]),
                            GroupCode = Convert.ToString(drUser[2]), ManagerVersion = Convert.ToString(drUser[3]), UserInfo = objUserInfo };
                        objSession["LoggedinUser"] = objUser;
                    }
                }
                return objUser;
            }
        }
    }

    /// <summary>
    /// Report data from the back-office database and the RMS query service.
    /// </summary>
    public static class Reports
    {
        /// <summary>
        /// Runs strSql with its ? parameters and returns what it selects.
        /// </summary>
        internal static DataTable GetTable(string strConn, string strSql, params object[] arrParams)
        {
            DataTable dtResult = new DataTable();
            using (OdbcDataAdapter objAdapter = new OdbcDataAdapter(strSql, strConn))
            {
                foreach (object objParam in arrParams)
                    objAdapter.SelectCommand.Parameters.AddWithValue("?", objParam);
                objAdapter.Fill(dtResult);
            }
            return dtResult;
        }

        /// <summary>
        /// The user's periodicities: nPeriodicity, PeriodicityName.
        /// </summary>
        public static DataTable GetPeriodicites(string strConn, string strUserId, string strGroupId)
        {
            return GetTable(strConn, "SELECT n_periodicity AS \"nPeriodicity\", periodicity_name AS \"PeriodicityName\" FROM periodicities" +
                " WHERE user_id = ? AND group_id = ? ORDER BY n_periodicity", strUserId, strGroupId);
        }

        /// <summary>
        /// The market segment of each of the user's periodicities: nPeriodicity, nMarketSegmentId.
        /// </summary>
        public static DataTable GetSegmentForMarginReport(string strConn, string strUserId, string strGroupId)
        {
            return GetTable(strConn, "SELECT n_periodicity AS \"nPeriodicity\", n_market_segment_id AS \"nMarketSegmentId\" FROM periodicities" +
                " WHERE user_id = ? AND group_id = ?", strUserId, strGroupId);
        }

        /// <summary>
        /// Queues a request to the RMS query service; "Y" when it is queued.
        /// </summary>
        public static string GenerateRMSQSReqForMarginReport(string strConn, string strUserId, string strGroupId, string strDealerCode,
            string strGroupCode, string strRMSQSPath, string strManagerVersion, int nTransType, int nReportType, int nWindowType, int nFlag)
        {
            DataTable dtRequest = GetTable(strConn, "INSERT INTO rmsqs_requests (queue_path, user_id, group_id, dealer_code, group_code," +
                " manager_version, trans_type, report_type, window_type, n_flag) VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?) RETURNING req_id",
                strRMSQSPath, strUserId, strGroupId, strDealerCode, strGroupCode, strManagerVersion, nTransType, nReportType, nWindowType, nFlag);
            return dtRequest.Rows.Count > 0 ? "Y" : "N";
        }

        /// <summary>
        /// The RMS query service's funds view answer for the periodicity, one row per line in display order:
        /// line number, description, Trading, IPO, MF, Total.
        /// </summary>
        /// <param name="strViewType">the view asked for ("NetNet"); the service answers the one view it has.</param>
        public static DataTable GetAdvancedFundsView(string strConn, string strUserId, string strGroupId, long nPeriodicity, string strViewType)
        {
            return GetTable(strConn, "SELECT line_no, description, trading, ipo, mf, total FROM fundsview_replies" +
                " WHERE user_id = ? AND group_id = ? AND n_periodicity = ? ORDER BY line_no", strUserId, strGroupId, nPeriodicity);
        }
    }

    /// <summary>
    /// Trading codes and formatting.
    /// </summary>
    public static class CommonMethods
    {
        /// <summary>
        /// Products that open the page with a key; 0 is the plain entry.
        /// </summary>
        public enum PRODUCT_CODE { EODDiet = 1, Surveillance, ThirdWebServices }

        public enum ReportType { FundsView }

        /// <summary>
        /// The number with nDecimals decimals.
        /// </summary>
        public static string FormatNumber(double dblValue, int nDecimals)
        {
            return dblValue.ToString("F" + nDecimals);
        }
    }
}
