using System;
using System.Data;
using FT.GenericBL;

namespace FT.iNetNet
{
    /// <summary>
    /// Keys of the products that open the site's pages.
    /// </summary>
    public static class CommonMethods
    {
        /// <summary>
        /// The session key that the user's login to the product recorded; "" when none.
        /// </summary>
        public static string GetSessionId(string strUserId, string strGroupId, int nProductCode)
        {
            DataTable dtKey = FT.TradingBL.Reports.GetTable(new UserInfo().OMConString,
                "SELECT session_key FROM user_sessions WHERE user_id = ? AND group_id = ? AND product_code = ?", strUserId, strGroupId, nProductCode);
            return dtKey.Rows.Count > 0 ? Convert.ToString(dtKey.Rows[0][0]) : "";
        }
    }
}
