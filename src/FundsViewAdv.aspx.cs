/*
 * Builds an advanced funds summary page. It works out who the caller is, checks a key against the
 * session id, loads the periodicity list, asks the risk system for a funds-view result, then reads
 * that result back and fills a fixed HTML table row by row. Page_Load drives the first load,
 * GetFundsViewParameters fills the identity fields, and BindFundsView sends the request, reads the
 * result and shows or hides the result block. BindFundsView hands the table to
 * FormatFundsViewTable. That method walks the rows with a running index, and the order it expects
 * depends on the user's manager version and the FUNDSVIEW_NEW_T5 switch. The protected URL and
 * size fields are set during the request and carry the incoming query string on to the linked
 * reports.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using FT;
using FT.GenericBL;
using FT.TradingBL;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;

public partial class Reports_FundsViewAdv : FT.BasePage, System.Web.SessionState.IRequiresSessionState
{
    #region "Variables"
    /// <summary>
    /// Logged-in user for this request. Each method that needs it loads it from SessionManager when
    /// it is still null, so the methods can run in any order.
    /// </summary>
    private FT.TradingBL.User objUser;
    private FT.GenericBL.UserInfo userinfo;
    /// <summary>
    /// Set at the start of Page_Load. GetFundsViewParameters reads it, so device detection has to
    /// happen before that call.
    /// </summary>
    protected bool IsMobileRequest;
    protected bool IsTabletRequest;
    /// <summary>
    /// Product code matching the Product query value. It stays 0 when the value is missing or not
    /// recognised.
    /// </summary>
    protected int nProductCode;
    protected string strCSS = string.Empty;
    protected string strUserId = string.Empty;
    protected string strGroupId = string.Empty;
    protected string strDealerCode = string.Empty;
    protected string strGroupCode = string.Empty;
    /// <summary>
    /// Key expected to match FT.iNetNet.CommonMethods.GetSessionId. It comes from the session, from
    /// the query string, or is empty for mobile requests.
    /// </summary>
    protected string strKey = string.Empty;
    protected string strODINConn = string.Empty;
    protected string strRMSQSPath = string.Empty;
    protected string strExchangeCaption = string.Empty;
    /// <summary>
    /// Link targets for the drill-down reports. Page_Load rebuilds them on every request, and each
    /// one appends the whole incoming query string.
    /// </summary>
    protected string strTradingFundWithdrawalURL = string.Empty;
    protected string strCollateralBenefitURL = string.Empty;
    protected string strCreditForSaleURL = string.Empty;
    protected string strLimitUtilizationURL = string.Empty;
    protected string strBookedProfitLossURL = string.Empty;
    protected string strMTMProfitLossURL = string.Empty;
    protected string strIPOFundWithdrawalURL = string.Empty;
    protected string strMFFundWithdrawalURL = string.Empty;
    protected string strTradingFTDURL = string.Empty;
    protected string strIPOFTDURL = string.Empty;
    protected string strMFFTDURL = string.Empty;
    private string strProduct = string.Empty;
    /// <summary>
    /// Height used by the collateral-benefit block. FormatFundsViewTable raises it when more
    /// sub-rows are visible.
    /// </summary>
    protected string strcolBenftDivSize = "60px";
    /// <summary>
    /// Height used by the credit-for-sale block. It is adjusted the same way as the
    /// collateral-benefit size.
    /// </summary>
    protected string strcfsDivSize = "60px";
    /// <summary>
    /// Height used by the option credit-for-sale block. It is lowered to 30px when its max row is
    /// hidden.
    /// </summary>
    protected string stroptioncfsDivSize = "50px";
    #endregion

    #region"Event Handlers"
    /// <summary>
    /// Page Load Event
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        // Any exception is only logged, so the page still renders, possibly with an empty table or
        // no links.
        try
        {
            // The device flags must be set before GetFundsViewParameters runs, because it reads
            // IsMobileRequest.
            IsMobileRequest = Utility.IsMobileDevice();
            IsTabletRequest = Utility.IsTabletDevice();

            strCSS = Utility.IncludeCSS("Grid");
            if (IsMobileRequest || IsTabletRequest)
            {
                // The page menu is built only for mobile and tablet requests.
                PMUC1.CreatePageMenu("Reports");
            }
          
            // The message is cleared on every request, so a key error shows only on the load that
            // caused it.
            lblMessage.Text = "";

            strExchangeCaption = ConfigManager.EXCHANGE_CAPTION;

            // Identity checks, the periodicity list and the first bind happen only on the initial
            // GET. On a postback, btnSubmit_Click rebinds instead.
            if (!Page.IsPostBack)
            {
                // A query string means the page was opened with parameters, so the identity comes
                // from GetFundsViewParameters and must pass the key check.
                if (Request.QueryString.Count > 0)
                {
                    GetFundsViewParameters();

                    // The session id is recomputed from the user id, group id and product code,
                    // then compared with the key. A mismatch stops the load.
                    if (FT.iNetNet.CommonMethods.GetSessionId(strUserId, strGroupId, nProductCode) != strKey)
                    {
                        lblMessage.Text = "Key passed is incorrect or blank";

                        // Returning here skips the periodicity list, the bind and the URL setup
                        // below, so every link field keeps its empty default.
                        return;
                    }
                    if (objUser == null)
                    {
                        objUser = SessionManager.GetLoggedinUser;
                    }
                    strODINConn = objUser.UserInfo.OMConString;
                }
                else
                {
                    // Without a query string, the identity comes straight from the logged-in user
                    // and no key is checked.
                    objUser = SessionManager.GetLoggedinUser;
                    strUserId = objUser.UserId;
                    strGroupId = objUser.GroupId;
                    strODINConn = objUser.UserInfo.OMConString;
                }

                // The periodicity list must be bound before BindFundsView, because that method
                // reads the selected periodicity value from this combo.
                cmbPeriodicity.DataSource = FT.TradingBL.Reports.GetPeriodicites(objUser.UserInfo.OMConString, strUserId, strGroupId);
                cmbPeriodicity.DataTextField = "PeriodicityName";
                cmbPeriodicity.DataValueField = "nPeriodicity";
                cmbPeriodicity.DataBind();

                // The return value is not used here. BindFundsView shows the data through the page
                // controls and the ocDiv class.
                BindFundsView();

            }

            // Every URL appends the raw incoming query string after fixed parameters, so each
            // target page receives the same identity parameters. ProductId 1, 2 and 3 go to the
            // Trading, MF and IPO links respectively.
            strTradingFundWithdrawalURL = "../PaymentGateway/FundAllocationReport.aspx?AdvFundsView=Y&ProductId=1&" + Convert.ToString(Request.QueryString);
            strCollateralBenefitURL = "../Reports/CollateralBenefit.aspx?AdvFundsView=Y&" + Convert.ToString(Request.QueryString);
            strCreditForSaleURL = "../Reports/CreditForSaleBenefit.aspx?AdvFundsView=Y&" + Convert.ToString(Request.QueryString);
            // The margin report links also carry the currently selected periodicity. These links
            // are rebuilt on postbacks too.
            strLimitUtilizationURL = "../Reports/MarginReport.aspx?AdvFundsView=Y&RptType=LU&Periodicity=" + Convert.ToString(cmbPeriodicity.Value) + "&" + Convert.ToString(Request.QueryString);
            strBookedProfitLossURL = "../Reports/MarginReport.aspx?AdvFundsView=Y&RptType=BPL&Periodicity=" + Convert.ToString(cmbPeriodicity.Value) + "&" + Convert.ToString(Request.QueryString);
            strMTMProfitLossURL = "../Reports/MarginReport.aspx?AdvFundsView=Y&RptType=MPL&Periodicity=" + Convert.ToString(cmbPeriodicity.Value) + "&" + Convert.ToString(Request.QueryString);
            strIPOFundWithdrawalURL = "../PaymentGateway/FundAllocationReport.aspx?AdvFundsView=Y&ProductId=3&" + Convert.ToString(Request.QueryString);
            strMFFundWithdrawalURL = "../PaymentGateway/FundAllocationReport.aspx?AdvFundsView=Y&ProductId=2&" + Convert.ToString(Request.QueryString);
            strTradingFTDURL = "../PaymentGateway/FundsTransferReport.aspx?AdvFundsView=Y&ProductId=1&" + Convert.ToString(Request.QueryString);
            strIPOFTDURL = "../PaymentGateway/FundsTransferReport.aspx?AdvFundsView=Y&ProductId=3&" + Convert.ToString(Request.QueryString);
            strMFFTDURL = "../PaymentGateway/FundsTransferReport.aspx?AdvFundsView=Y&ProductId=2&" + Convert.ToString(Request.QueryString);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("FundsViewAdv.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion


    /// <summary>
    /// Fills the identity fields (user, group, dealer, group code and key) from one of three
    /// sources: the session for the DIET product, the logged-in user for mobile requests, or the
    /// query string otherwise. Errors are logged and swallowed, so the fields can be left partly
    /// filled.
    /// </summary>
    private void GetFundsViewParameters()
    {
        try
        {
            // The value is trimmed. When Product is absent, strProduct keeps its empty default and
            // matches no product.
            if (Request.QueryString["Product"] != null)
                strProduct = Request.QueryString["Product"].Trim();

            // The comparisons use ToUpper, so "diet", "Diet" and "DIET" all select EODDiet.
            if (strProduct.ToUpper() == "DIET")
                nProductCode = (int)CommonMethods.PRODUCT_CODE.EODDiet;
            else if (strProduct.ToUpper() == "CNT")
                nProductCode = (int)CommonMethods.PRODUCT_CODE.Surveillance;
            else if (strProduct.ToUpper() == "TWS")
                nProductCode = (int)CommonMethods.PRODUCT_CODE.ThirdWebServices;


            if ((strProduct != null) && (strProduct.ToUpper() == "DIET"))
            {
                // For DIET, the whole identity, including the key, is taken from values already in
                // the session. Nothing is read from the query string.
                strUserId = Convert.ToString(Session["UserID"]);
                strGroupId = Convert.ToString(Session["GroupId"]);
                strDealerCode = Convert.ToString(Session["DealerCode"]);
                strGroupCode = Convert.ToString(Session["GroupCode"]);
                strKey = Convert.ToString(Session["SessionID"]);
            }
            else if (IsMobileRequest == true)
            {
                if (objUser == null)
                {
                    objUser = SessionManager.GetLoggedinUser;
                }
                strUserId = objUser.UserId;
                // The user id is written into the session here and in the query-string branch, so
                // later requests see it under "UserID".
                Session["UserID"] = strUserId;
                strGroupId = objUser.GroupId;
                strDealerCode = objUser.UserCode;
                strGroupCode = objUser.GroupCode;
                // Mobile requests use an empty key, so the check in Page_Load compares
                // GetSessionId's result against "".
                strKey = "";
            }
            else
            {
                // Desktop requests take the identity and the key from the query string.
                strUserId = Convert.ToString(Request.QueryString["UserId"]);
                Session["UserID"] = strUserId;
                strGroupId = Convert.ToString(Request.QueryString["GroupId"]);
                strDealerCode = Convert.ToString(Request.QueryString["DealerCode"]);
                strGroupCode = Convert.ToString(Request.QueryString["GroupCode"]);
                strKey = Convert.ToString(Request.QueryString["Key"]);
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("FundsViewAdv.aspx", "GetFundsViewParameters", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Requests the funds view for the selected periodicity and binds it to the page.
    /// </summary>
    /// <returns></returns>
    private DataTable BindFundsView()
    {
        // Stays null unless the request is accepted and the table formats without error. A null
        // value hides the result block below.
        DataTable dtFundsView = null;
        try
        {
            if (objUser == null)
            {
                objUser = SessionManager.GetLoggedinUser;
            }
            // The identity fields are always reloaded from the logged-in user here. Values taken
            // from the query string or session only matter for the key check in Page_Load.
            strODINConn = objUser.UserInfo.OMConString;
            strUserId = objUser.UserId;
            strGroupId = objUser.GroupId;
            strDealerCode = objUser.UserCode;
            strGroupCode = objUser.GroupCode;
            strRMSQSPath = objUser.UserInfo.RMSMsmqpath;

            // The selected periodicity drives both the segment lookup and the funds-view read.
            long nPeriodicity = Convert.ToInt64(cmbPeriodicity.Value);
            int ntransType = 2;//ValueChange
            int nwindowType = 0;

            // The segment table is filtered down to the selected periodicity. For example,
            // periodicity 3 gives the filter "nPeriodicity = 3", and the first matching row's
            // nMarketSegmentId becomes the window type.
            DataView dvPeri = FT.TradingBL.Reports.GetSegmentForMarginReport(objUser.UserInfo.OMConString, strUserId, strGroupId).DefaultView;
            dvPeri.RowFilter = "nPeriodicity = " + nPeriodicity;
            DataTable dtPeri = dvPeri.ToTable();
            if (dtPeri != null && dtPeri.Rows.Count > 0)
            {
                // With no matching row, the window type stays 0.
                nwindowType = Convert.ToInt32(dtPeri.Rows[0]["nMarketSegmentId"]);
            }

            // Submits a funds-view request with transaction type 2. Only a return value of "Y"
            // leads to reading results; any other value leaves the table null and hidden.
            string strFundsViewReqId = FT.TradingBL.Reports.GenerateRMSQSReqForMarginReport(strODINConn, strUserId, strGroupId,
                                            strDealerCode, strGroupCode, strRMSQSPath, objUser.ManagerVersion,
                                            ntransType, (int)CommonMethods.ReportType.FundsView, nwindowType, 0);
            if (strFundsViewReqId == "Y")
            {
                // Blocks the request thread for one second after the request is accepted. The
                // result is then read once, with no retry or polling.
                System.Threading.Thread.Sleep(1000);
                dtFundsView = FT.TradingBL.Reports.GetAdvancedFundsView(strODINConn, strUserId, strGroupId, nPeriodicity, "NetNet");
                // FormatFundsViewTable rethrows its errors. They land in the catch below, which
                // nulls the table and hides the block.
                FormatFundsViewTable(dtFundsView);
            }
        }
        catch (Exception ex)
        {
            // A failure anywhere, including in formatting, leaves the page with no funds table at
            // all rather than a half-filled one.
            dtFundsView = null;
            ErrorLog.WriteLog("FundsViewAdv.aspx", "BindFundsView", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        if (dtFundsView == null)
        {
            // ocDiv is the outer result block. It gets "noDisplay" when there is no data and the
            // row layout class otherwise.
            ocDiv.Attributes.Add("class", "noDisplay");
        }
        else
        {
            ocDiv.Attributes.Add("class", "row pA2");
        }

        return dtFundsView;
    }
    /// <summary>
    /// Format Funds View Table Based on no of records and respective column values
    /// </summary>
    /// <param name="dtFundsView"></param>
    private void FormatFundsViewTable(DataTable dtFundsView)
    {
        // Walks the result table top to bottom with the running index nRowNum. Each display row
        // consumes a fixed number of table rows, so the table must have exactly the order this
        // method expects. A short or reordered table throws an index error, which is logged and
        // rethrown.
        try
        {
            if (objUser == null)
            {
                objUser = SessionManager.GetLoggedinUser;
            }
            // Column 1 holds the row description unless the table has more than 7 columns, in
            // which case column 7 does. Columns 2, 3, 4 and 5 are the Trading, IPO, MF and Total
            // values.
            int nDbTableColumn = 1;
            if (dtFundsView.Columns.Count > 7)
                nDbTableColumn = 7;

            tdHeadDesc.InnerText = "Description";
            tdHeadTrading.InnerText = "Trading";
            tdHeadIPO.InnerText = "IPO";
            tdHeadMF.InnerText = "MF";
            tdHeadTotal.InnerText = "Total";

            int nRowNum = 0;
            // Row 0 is always the deposit row, and its description goes into both the cell and the
            // label.
            tdDeposit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            lbltdDeposit.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdDepositTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdDepositIPO.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][3]);
            tdDepositMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][4]);
            tdDepositTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);
            // The same version test recurs throughout this method. A version in
            // MANAGER_VERSION_10XPLUSCRP_LIST switches to the layout with the extra deposit
            // detail, pledged-collateral, option credit-for-sale and multiplier rows, and without
            // the separate ad hoc deposit row.
            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
                {
                tdDeposit.Visible=false;
                tdDeposit_10004.Visible = true;
            }
            else
            {
                tdDeposit.Visible = true;
                tdDeposit_10004.Visible = false;
            }

                // In the listed-version layout, rows 1 to 6 are deposit detail rows, and each
                // shows only its description and Trading value.
                if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                trDepositSection_10004.Visible = true;
                nRowNum = nRowNum + 1;
                tdCashDeposit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdCashDepositVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdAdhocDeposit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdAdhocDepositVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdOverdraftLimit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdOverdraftLimitVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdNotionalDeposit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdNotionalDepositVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdMiscDeposit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdMiscDepositVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdManualCollateral.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdManualCollateralVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            }
            else
            {
                trDepositSection_10004.Visible = false;
            }


            // FTD is row 7 in the listed-version layout and row 1 otherwise. For example, with the
            // six deposit rows consumed, nRowNum goes 0 → 6 → 7 here.
            nRowNum = nRowNum + 1;

            tdFTD.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            // Negative amounts in the FTD and FW rows are shown in parentheses by
            // FormatNegativeValues. The link tooltips reuse the row description.
            lnkFTDTrading.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][2]));
            lnkFTDTrading.Title = "Click to view " + tdFTD.InnerText + " report";
            lnkFTDIPO.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][3]));
            lnkFTDIPO.Title = "Click to view " + tdFTD.InnerText + " report";
            lnkFTDMF.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][4]));
            lnkFTDMF.Title = "Click to view " + tdFTD.InnerText + " report";
            tdFTDTotal.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][5]));


            nRowNum = nRowNum + 1;
            tdFW.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            lnkFWTrading.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][2]));
            lnkFWTrading.Title = "Click to view " + tdFW.InnerText + " report";
            lnkFWIPO.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][3]));
            lnkFWIPO.Title = "Click to view " + tdFW.InnerText + " report";
            lnkFWMF.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][4]));
            lnkFWMF.Title = "Click to view " + tdFW.InnerText + " report";
            tdFWTotal.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][5]));

            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                // In the listed-version layout this row is hidden and no table row is consumed. In
                // the other layout it consumes one row, and its IPO and MF cells are fixed "NA".
                trAdhocDep.Visible = false;
            }
            else
            {
                trAdhocDep.Visible = true;
                nRowNum = nRowNum + 1;
                tdAdhocDep.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdAdhocDepTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                tdAdhocDepIPO.InnerText = "NA";
                tdAdhocDepMF.InnerText = "NA";
                tdAdhocDepTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);
            }

            nRowNum = nRowNum + 1;
            // The collateral benefit row is followed by three detail rows that show only a
            // description and a Trading value.
            lnkCollatBenefTrading.Title = "Click to view " + Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]) + " report";
            lnkCollatBenefTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdCollatBenefIPO.InnerText = "NA";
            tdCollatBenefMF.InnerText = "NA";
            tdCollatBenefTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);
            lbltdCollataralInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);

            nRowNum = nRowNum + 1;
            tdCollatBenefDP.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCollatBenefDPVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdCollatBenefPool.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCollatBenefPoolVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdCollatBenefSAR.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCollatBenefSARVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);

            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
               // The collateral block grows to 125px for the three extra pledged and max-limit
               // rows, or 105px if the max-limit row is hidden.
               strcolBenftDivSize = "125px";
                trCollatDPPledged_10004.Visible = true;
                trCollatPoolPledged_10004.Visible = true;

                // Whether the max-limit row shows depends on the message code display setting. The
                // row is still consumed below even when hidden, so the row order does not change.
                trCollatMaxLimit_10004.Visible = MsgManager.GetMsgCodeDisplayValue("WA333");
                if (!trCollatMaxLimit_10004.Visible)
                strcolBenftDivSize = "105px";

                nRowNum = nRowNum + 1;
                tdCollatDPPledged.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdCollatDPPledgedVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdCollatPoolPledged.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdCollatPoolPledgedVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdCollatMaxLimit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdCollatMaxLimitVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            }
            else
            {
                trCollatDPPledged_10004.Visible = false;
                trCollatPoolPledged_10004.Visible = false;
                trCollatMaxLimit_10004.Visible = false;
            }

            nRowNum = nRowNum + 1;
            // The credit-for-sale row and its three detail rows follow the same pattern as the
            // collateral benefit rows.
            lnkCFSTrading.Title = "Click to view " + Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]) + " report";
            lnkCFSTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdCFSIPO.InnerText = "NA";
            tdCFSMF.InnerText = "NA";
            tdCFSTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);
            lbltdCFSInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);

            nRowNum = nRowNum + 1;
            tdCFSDP.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCFSDPVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdCFSPool.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCFSPoolVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdCFSSAR.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdCFSSARVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);

            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                 strcfsDivSize = "80px";
                // As with the collateral max row, visibility comes from a message code, and the
                // row is read either way.
                trCFSMaxLimit_10004.Visible = MsgManager.GetMsgCodeDisplayValue("WA337");
                if (!trCFSMaxLimit_10004.Visible)
                strcfsDivSize = "65px";
                nRowNum = nRowNum + 1;
                tdCFSMaxLimit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdCFSMaxLimitVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            }
            else
            {
                trCFSMaxLimit_10004.Visible = false;
            }
            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                // The option credit-for-sale row and its two detail rows exist only in the
                // listed-version layout and always consume three rows.
                trOptionCFS_10004.Visible = true;
                trOptionCFSSection_10004.Visible = true;
                  stroptioncfsDivSize = "50px";
                trOptionCFSMax_10004.Visible = MsgManager.GetMsgCodeDisplayValue("WA339");
                if (!trOptionCFSMax_10004.Visible)
                    stroptioncfsDivSize = "30px";    

                nRowNum = nRowNum + 1;
                tdOptionCFSTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                tdOptionCFSIPO.InnerText = "NA";
                tdOptionCFSMF.InnerText = "NA";
                tdOptionCFSTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);
                lbltdOptionCFSInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                nRowNum = nRowNum + 1;
                tdOptionCFSSec.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdOptionCFSSecVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                nRowNum = nRowNum + 1;
                tdOptionCFSMax.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdOptionCFSMaxVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            }
            else
            {
                trOptionCFS_10004.Visible = false;
                trOptionCFSSection_10004.Visible = false;
            }
            nRowNum = nRowNum + 1;
            // The total limit row shows all four value columns without reformatting negatives.
            tdTotalLimit.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdTotalLimitTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdTotalLimitIPO.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][3]);
            tdTotalLimitMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][4]);
            tdTotalLimitTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);

            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                // The multiplier row appears only in the listed-version layout, right after the
                // total limit.
                trMultiplier_10004.Visible = true;
                nRowNum = nRowNum + 1;
                tdMultiplier.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                tdMultiplierTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
                tdMultiplierIPO.InnerText = "NA";
                tdMultiplierMF.InnerText = "NA";
                tdMultiplierTotal.InnerText =Convert.ToString(dtFundsView.Rows[nRowNum][5]);
            }
            else
            {
                trMultiplier_10004.Visible = false;
            }

            nRowNum = nRowNum + 1;
            // The limit utilization row shows negatives in parentheses across all value columns.
            // Its five detail rows (equity, equity derivatives, commodity, currency and MF) follow
            // it.
            lnkLimitUtilTrading.Title = "Click to view " + Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]) + " report";
            lnkLimitUtilTrading.InnerText =FormatNegativeValues( Convert.ToString(dtFundsView.Rows[nRowNum][2]));

            tdLimitUtilIPO.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][3]));
            tdLimitUtilMF.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][4]));
            tdLimitUtilTotal.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][5]));
            lbltdLUInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);

            nRowNum = nRowNum + 1;
            tdLimitUtilEq.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdLimitUtilEqVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdLimitUtilEqDerv.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdLimitUtilEqDervVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdLimitUtilComm.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdLimitUtilCommVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdLimitUtilCurr.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdLimitUtilCurrVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdLimitMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdLimitMFVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);

            nRowNum = nRowNum + 1;
            // The booked and MTM profit/loss rows each consume one summary row plus four detail
            // rows. Only their Trading and Total values are passed through FormatNegativeValues.
            lnkBookedPLTrading.Title = "Click to view " + Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]) + " report";
            lnkBookedPLTrading.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][2]));
            tdBookedPLIPO.InnerText = "NA";
            tdBookedPLMF.InnerText = "NA";
            tdBookedPLTotal.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][5]));
            lbltdBPLInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);

            nRowNum = nRowNum + 1;
            tdBookedPLEq.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdBookedPLEqVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdBookedPLEqDerv.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdBookedPLEqDervVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdBookedPLComm.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdBookedPLCommVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdBookedPLCurr.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdBookedPLCurrVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);

            nRowNum = nRowNum + 1;
            lnkMTMPLTrading.Title = "Click to view " + Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]) + " report";
            lnkMTMPLTrading.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][2]));
            tdMTMPLIPO.InnerText = "NA";
            tdMTMPLMF.InnerText = "NA";
            tdMTMPLTotal.InnerText = FormatNegativeValues(Convert.ToString(dtFundsView.Rows[nRowNum][5]));
            lbltdMPLInner.Text = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);

            nRowNum = nRowNum + 1;
            tdMTMPLEq.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdMTMPLEqVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdMTMPLEqDerv.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdMTMPLEqDervVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdMTMPLComm.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdMTMPLCommVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            nRowNum = nRowNum + 1;
            tdMTMPLCurr.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdMTMPLCurrVal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);

            nRowNum = nRowNum + 1;
            // The total utilization, net available funds and for-trading rows show all four
            // columns exactly as they arrive.
            tdTotalUtil.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdTotalUtilTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdTotalUtilIPO.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][3]);
            tdTotalUtilMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][4]);
            tdTotalUtilTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);

            nRowNum = nRowNum + 1;
            // This cell's name ends in "Util" although it carries the net-available-funds
            // description, so the markup must use the same name.
            tdNetAvailFundUtil.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdNetAvailFundTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdNetAvailFundIPO.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][3]);
            tdNetAvailFundMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][4]);
            tdNetAvailFundTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);

            nRowNum = nRowNum + 1;
            tdForTrad.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            tdForTradTrading.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][2]);
            tdForTradIPO.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][3]);
            tdForTradMF.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][4]);
            tdForTradTotal.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][5]);

            nRowNum = nRowNum + 1;
            tdForAllocWdrw.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
            // This value is parsed as a number, unlike the other cells. Blank or non-numeric text
            // throws and aborts the whole table.
            double nFundTradingBalAmt = Convert.ToDouble(dtFundsView.Rows[nRowNum][2].ToString().Trim());
            // The configured reserve is subtracted before display. The Total cell repeats the same
            // figure because the IPO and MF cells are "NA".
            nFundTradingBalAmt = GetTradingReserveBalanceAmount(nFundTradingBalAmt);
            tdForAllocWdrwTrading.InnerText = FT.TradingBL.CommonMethods.FormatNumber(nFundTradingBalAmt, 2);
            tdForAllocWdrwIPO.InnerText = "NA";
            tdForAllocWdrwMF.InnerText = "NA";
            tdForAllocWdrwTotal.InnerText = FT.TradingBL.CommonMethods.FormatNumber(nFundTradingBalAmt, 2);

            // When FUNDSVIEW_NEW_T5 is "ON", four more rows follow the allocation row. The
            // collateral and credit-for-sale block sizes are then set last, overriding the values
            // chosen earlier in this method.
            if (GenericConfigManager.FUNDSVIEW_NEW_T5 == "ON")
            {
                trT5CollateralLimit.Visible = true;
                trT5HaircutLimit.Visible = true;
                trT5CFS.Visible = true;
                trT5HaircutCFS.Visible = true;
                strcolBenftDivSize = "165px";
                strcfsDivSize = "120px";

                // Each of these four rows is parsed as a number, so a blank or non-numeric Trading
                // value throws here too.
                nRowNum = nRowNum + 1;
                tdT5CollateralLimitText.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                double dTradingLimit = Convert.ToDouble(dtFundsView.Rows[nRowNum][2].ToString().Trim());
                tdT5CollateralLimitVal.InnerText = FT.TradingBL.CommonMethods.FormatNumber(dTradingLimit, 2);
                nRowNum = nRowNum + 1;
                tdT5HaircutLimitText.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                double dHaircutLimit = Convert.ToDouble(dtFundsView.Rows[nRowNum][2].ToString().Trim());
                tdT5HaircutLimitval.InnerText = FT.TradingBL.CommonMethods.FormatNumber(dHaircutLimit, 2);

                nRowNum = nRowNum + 1;
                tdT5CFSText.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                double dCSettleOptionCFSAmt = Convert.ToDouble(dtFundsView.Rows[nRowNum][2].ToString().Trim());
                tdT5CFSVal.InnerText = FT.TradingBL.CommonMethods.FormatNumber(dCSettleOptionCFSAmt, 2);

                nRowNum = nRowNum + 1;
                tdT5HaircutCFSText.InnerText = Convert.ToString(dtFundsView.Rows[nRowNum][nDbTableColumn]);
                double dTSettleOptionCFSAmt = Convert.ToDouble(dtFundsView.Rows[nRowNum][2].ToString().Trim());
                tdT5HaircutCFSVal.InnerText = FT.TradingBL.CommonMethods.FormatNumber(dTSettleOptionCFSAmt, 2);
            }
            
            // Row classes alternate between grdRows and grdAltRows across the visible rows, and
            // total rows get grdTotalRows. The two lists differ because each layout shows a
            // different set of rows, which keeps the striping alternating.
            if (GenericConfigManager.MANAGER_VERSION_10XPLUSCRP_LIST.ContainsKey(objUser.ManagerVersion))
            {
                trDeposit.Attributes.Add("class", "grdRows");
                trFTD.Attributes.Add("class", "grdAltRows");
                trFW.Attributes.Add("class", "grdRows");
                trCollatBenef.Attributes.Add("class", "grdAltRows");
                trCFS.Attributes.Add("class", "grdRows");
                trOptionCFS_10004.Attributes.Add("class", "grdAltRows");
                trTotalLimit.Attributes.Add("class", "grdTotalRows");
                trMultiplier_10004.Attributes.Add("class", "grdAltRows");
                trLimitUtil.Attributes.Add("class", "grdRows");
                trBookedPL.Attributes.Add("class", "grdAltRows");
                trMTMPL.Attributes.Add("class", "grdRows");
                trTotalUtil.Attributes.Add("class", "grdTotalRows");
                trNetAvailFundUtil.Attributes.Add("class", "grdRows");
                trForTrad.Attributes.Add("class", "grdAltRows");
                trForAllocWdrw.Attributes.Add("class", "grdRows");
            }

            else
            {
                trDeposit.Attributes.Add("class", "grdRows");
                trFTD.Attributes.Add("class", "grdAltRows");
                trFW.Attributes.Add("class", "grdRows");
                trAdhocDep.Attributes.Add("class", "grdAltRows");
                trCollatBenef.Attributes.Add("class", "grdRows");
                trCFS.Attributes.Add("class", "grdAltRows");
                trTotalLimit.Attributes.Add("class", "grdTotalRows");
                trLimitUtil.Attributes.Add("class", "grdAltRows");
                trBookedPL.Attributes.Add("class", "grdRows");
                trMTMPL.Attributes.Add("class", "grdAltRows");
                trTotalUtil.Attributes.Add("class", "grdTotalRows");
                trNetAvailFundUtil.Attributes.Add("class", "grdAltRows");
                trForTrad.Attributes.Add("class", "grdRows");
                trForAllocWdrw.Attributes.Add("class", "grdAltRows");
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("FundsViewAdv.aspx", "FormatFundsViewTable", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            // Rethrowing lets BindFundsView null the table and hide the block instead of showing a
            // partly filled grid.
            throw;
        }
    }
    /// <summary>
    /// Deducts the configured reserve (percentage or absolute, whichever is larger) from the trading balance.
    /// </summary>
    /// <param name="dblTradingBalanceAmt"></param>
    /// <returns></returns>
    private double GetTradingReserveBalanceAmount(double dblTradingBalanceAmt)
    {
        // Both settings are trimmed. An empty setting means no reserve of that kind.
        string reservePercentage = ConfigManager.RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_PERCENTAGE.Trim();
        string reserveAbsolute = ConfigManager.RESERVE_BLOCK_FROM_ALLOCATION_FUND_SETTINGS_ABSOLUTE.Trim();
        double dblReservePer = 0, dblReservePerTemp = 0;
        int nReserveAbsolute = 0;
        double tradingBalanceAmt = dblTradingBalanceAmt;
        if (reservePercentage.Length > 0)
        {
            dblReservePer = Convert.ToDouble(reservePercentage);
            // For example, with a balance of 10000, a percentage of "5" gives a reserve of 500.
            // With an absolute setting of "1000", 500 > 1000 is false, so 1000 is subtracted,
            // leaving 9000.
            dblReservePerTemp = (dblReservePer * tradingBalanceAmt) / 100;
        }
        if (reserveAbsolute.Length > 0)
        {
            // Convert.ToInt32 throws on a non-integer setting such as "1000.5". This method does
            // not catch the error, so it reaches FormatFundsViewTable's handler.
            nReserveAbsolute = Convert.ToInt32(reserveAbsolute);
        }
        // Only the larger of the two reserves is subtracted, never both. On a tie, the absolute
        // value is used.
        if (dblReservePerTemp > nReserveAbsolute)
            tradingBalanceAmt = tradingBalanceAmt - dblReservePerTemp;
        else
            tradingBalanceAmt = tradingBalanceAmt - nReserveAbsolute;

        // The result is clamped at zero, so a balance smaller than the reserve, or a negative
        // balance, shows as 0.
        if (tradingBalanceAmt < 0)
            tradingBalanceAmt = 0;

        return tradingBalanceAmt;
    }


    /// <summary>
    /// Returns the empty string unchanged and shows negative numbers as their absolute value in
    /// parentheses with two decimals. For example, "-1234.5" becomes "(1234.50)" and "250" is
    /// returned as given.
    /// </summary>
    private string FormatNegativeValues(string strValue)
    {
        if (strValue != "")
        {
            // Non-empty text that is not a number throws a FormatException. FormatFundsViewTable
            // logs it and rethrows.
            double dblConvValue = Convert.ToDouble(strValue);
            if (dblConvValue < 0)
            {
                dblConvValue = dblConvValue * -1;
                strValue = "(" + dblConvValue.ToString("0.00") + ")";
            }
        }
        return strValue;
    }


    #region "Control Events"
    #region "Button Clicks"

    /// <summary>
    /// Rebinds with whatever periodicity is selected at postback. Page_Load does not rebind on
    /// postbacks, so this is the only refresh path.
    /// </summary>
    protected void btnSubmit_Click(object sender, EventArgs e)
    {
        BindFundsView();
    }

    /// <summary>
    /// Rebinds the funds view. Errors are logged and not rethrown.
    /// </summary>
    private void ExportFundsView(Object sender, ImageClickEventArgs e)
    {
        try
        {
            BindFundsView();

            System.IO.StringWriter stringWrite = new System.IO.StringWriter();
            System.Web.UI.HtmlTextWriter htmlWrite = new System.Web.UI.HtmlTextWriter(stringWrite);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("FundsViewAdv.aspx", "ExportFundsView", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
    #endregion
    #endregion

    /// <summary>
    /// The empty override replaces the base check that throws when a server control is rendered
    /// outside a server form.
    /// </summary>
    public override void VerifyRenderingInServerForm(Control control)
    {


    }
}
