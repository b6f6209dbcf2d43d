/*
 * Drives the Funds View page as a browser would. Each test sends a GET whose query string carries
 * user, group, dealer and group codes and a key, and may then post back the page's hidden fields
 * with a chosen periodicity. Element text is read by id with regexes, and AssertLines also checks
 * that the ids come in the given order. The tests cover key checks, session reuse, periodicity
 * changes, the mobile menu, link targets, both layouts, the T5 lines, negative and withdrawal
 * figures, and error logging.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The Funds View page over HTTP, against the site and the sample accounts that "bash run.sh test" serves.
/// Each test has its own cookies, so its own session.
/// </summary>
public class FundsViewTests
{
    /// <summary>
    /// The query is appended after '?', so the URL must not already hold a query string.
    /// </summary>
    private static readonly string strSiteUrl = Environment.GetEnvironmentVariable("SITE_URL");
    /// <summary>
    /// USERA renders the legacy layout and USERB the 10X+CRP layout with T5 lines, as the tests
    /// below assert.
    /// </summary>
    private const string strQueryA = "UserId=USERA&GroupId=GRP1&DealerCode=DLRA&GroupCode=GCA&Key=KEYA";
    private const string strQueryB = "UserId=USERB&GroupId=GRP1&DealerCode=DLRB&GroupCode=GCB&Key=KEYB";
    /// <summary>
    /// It holds iPhone and Mobile and no iPad, Tablet or Android, so Utility.IsMobileDevice returns
    /// true for it.
    /// </summary>
    private const string strMobileAgent = "Mozilla/5.0 (iPhone; CPU iPhone OS 17_0 like Mac OS X) Mobile/15E148";
    private const string strKeyMessage = "Key passed is incorrect or blank";

    /// <summary>
    /// The session cookie set by a test's first request goes with that instance's later requests
    /// only, so a new FundsViewTests() starts a fresh session.
    /// </summary>
    private readonly HttpClient objClient = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() });

    /// <summary>
    /// The default agent holds neither Mobile nor iPhone, so it is not mobile. The status code is
    /// ignored and the body comes back even for an error page.
    /// </summary>
    private string Get(string strQuery, string strUserAgent = "Mozilla/5.0 (X11; Linux x86_64)")
    {
        HttpRequestMessage objRequest = new HttpRequestMessage(HttpMethod.Get, strSiteUrl + "?" + strQuery);
        objRequest.Headers.TryAddWithoutValidation("User-Agent", strUserAgent);
        return objClient.Send(objRequest).Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// Chooses the periodicity on the page and clicks Submit.
    /// </summary>
    private string Submit(string strPage, string strQuery, string strPeriodicity)
    {
        // Only hidden fields whose name begins with two underscores and whose attributes come in
        // name, id, value order are collected; ToDictionary throws if a name repeats.
        Dictionary<string, string> dictForm = Regex.Matches(strPage, "name=\"(__\\w+)\" id=\"\\w+\" value=\"([^\"]*)\"")
            .ToDictionary(objMatch => objMatch.Groups[1].Value, objMatch => objMatch.Groups[2].Value);
        // The option value is sent, for example "2" for Weekly, and btnSubmit's value makes the
        // postback come from the Submit button.
        dictForm["cmbPeriodicity"] = strPeriodicity;
        dictForm["btnSubmit"] = "Submit";
        // The POST keeps the same query string, so the page gets the same user parameters on
        // postback.
        return objClient.PostAsync(strSiteUrl + "?" + strQuery, new FormUrlEncodedContent(dictForm)).Result.Content.ReadAsStringAsync().Result;
    }

    /// <summary>
    /// The text of the element with this id; null when the page does not render it.
    /// </summary>
    private static string Text(string strPage, string strId)
    {
        Match objMatch = FindText(strPage, strId, 0);
        return objMatch.Success ? objMatch.Groups[1].Value : null;
    }

    /// <summary>
    /// The element with this id from nAt on, its text in group 1.
    /// </summary>
    private static Match FindText(string strPage, string strId, int nAt)
    {
        // strId goes into the pattern unescaped. The closing quote keeps tdDeposit from matching
        // tdDeposit_10004, and text that starts with a child tag yields "".
        return new Regex("id=\"" + strId + "\"[^>]*>([^<]*)<").Match(strPage, nAt);
    }

    /// <summary>
    /// Each id shows its text, in this order on the page.
    /// </summary>
    private static void AssertLines(string strPage, params string[] arrIdText)
    {
        // Each search starts at the previous match's Index. For example, if tdDeposit is found at
        // 500, tdDepositTrading is sought from 500 on, so one rendered earlier fails the Success
        // check.
        int nAt = 0;
        // The arguments come as id and expected-text pairs; an odd count indexes past the end of
        // the array.
        for (int i = 0; i < arrIdText.Length; i += 2)
        {
            Match objMatch = FindText(strPage, arrIdText[i], nAt);
            Assert.True(objMatch.Success, arrIdText[i] + " is missing or out of order");
            Assert.Equal(arrIdText[i + 1], objMatch.Groups[1].Value);
            nAt = objMatch.Index;
        }
    }

    private static void AssertLegacyLayoutOfA(string strPage)
    {
        AssertLines(strPage, "tdDeposit", "Deposit", "tdDepositTrading", "10000.00", "tdDepositTotal", "13000.00",
            "tdFTD", "Funds Transferred Today", "tdFW", "Funds Withdrawal", "tdAdhocDep", "Adhoc Deposit", "tdAdhocDepIPO", "NA",
            "lbltdCollataralInner", "Collateral Benefit", "tdCollatBenefSARVal", "500.00", "lnkCollatBenefTrading", "4000.00",
            "lbltdCFSInner", "Credit For Sale", "tdCFSSARVal", "200.00", "tdTotalLimit", "Total Limit", "tdTotalLimitTotal", "20150.00",
            "lbltdLUInner", "Limit Utilization", "tdLimitMFVal", "200.00", "lbltdBPLInner", "Booked Profit/Loss",
            "lbltdMPLInner", "MTM Profit/Loss", "tdTotalUtil", "Total Utilization", "tdNetAvailFundUtil", "Net Available Funds",
            "tdForTrad", "For Trading", "tdForTradTotal", "15199.50", "tdForAllocWdrw", "For Allocation/Withdrawal");
        // With class row pA2 the ocDiv result block is shown. Where a key is refused, the block
        // gets noDisplay instead.
        Assert.Contains("id=\"ocDiv\" class=\"row pA2\"", strPage);
        // No id ending in _10004 means the 10X+CRP layout was not rendered.
        Assert.DoesNotContain("_10004\"", strPage);
    }

    [Fact]
    public void KeyOpensPeriodicitiesAndLegacyLayout()
    {
        // A valid key on the first GET loads the default periodicity, Daily (value 1), selected.
        string strPage = Get(strQueryA);
        Assert.Contains("<option selected=\"selected\" value=\"1\">Daily</option>", strPage);
        Assert.Contains("<option value=\"2\">Weekly</option>", strPage);
        AssertLegacyLayoutOfA(strPage);
    }

    [Fact]
    public void WrongBlankOrOtherProductsKeyIsRefused()
    {
        // KEYA-TWS without Product=TWS, or Product=TWS with KEYA, is refused. Only the pair
        // accepted in the final assertion opens the page.
        foreach (string strQuery in new[] { "Key=WRONG", "Key=", "Key=KEYA-TWS", "Key=KEYA&Product=TWS" })
        {
            string strPage = Get(strQueryA.Replace("Key=KEYA", strQuery));
            Assert.Equal(strKeyMessage, Text(strPage, "lblMessage"));
            // On refusal the cells still render, but empty.
            Assert.Equal("", Text(strPage, "tdDepositTrading"));
            Assert.Contains("id=\"ocDiv\" class=\"noDisplay\"", strPage);
        }
        Assert.Equal("10000.00", Text(Get(strQueryA.Replace("Key=KEYA", "Key=KEYA-TWS&Product=TWS")), "tdDepositTrading"));
    }

    [Fact]
    public void SameSessionWithoutQueryStringShowsSameUser()
    {
        // The first GET stores the user in this client's session, and the bare second GET must
        // draw the same page from it.
        Get(strQueryA);
        AssertLegacyLayoutOfA(Get(""));
    }

    [Fact]
    public void SubmitShowsTheChosenPeriodicity()
    {
        // Choosing Weekly redraws the figures for that period, with negatives in parentheses, and
        // the margin links carry Periodicity=2.
        string strPage = Submit(Get(strQueryA), strQueryA, "2");
        Assert.Contains("<option selected=\"selected\" value=\"2\">Weekly</option>", strPage);
        AssertLines(strPage, "tdDepositTrading", "5000.00", "tdTotalLimitTotal", "10075.00", "lnkMTMPLTrading", "(625.25)");
        Assert.Contains("RptType=LU&Periodicity=2&", strPage);
    }

    [Fact]
    public void MobileAgentGetsReportsMenuBesideFundsView()
    {
        string strPage = Get(strQueryA);
        // The desktop agent gets an empty menu div, whose id is prefixed by the control's id
        // PMUC1.
        Assert.Contains("<div id=\"PMUC1_divMenu\" class=\"pageMenu\"></div>", strPage);
        // The session from the first GET lets this mobile request omit the query string.
        strPage = Get("", strMobileAgent);
        Assert.Contains("<a href=\"/FundsViewAdv.aspx\">Funds View</a><a href=\"/Reports/CollateralBenefit.aspx\">Collateral Benefit</a>", strPage);
        Assert.Contains("<a href=\"/PaymentGateway/FundsTransferReport.aspx\">Funds Transfer Report</a></div>", strPage);
        Assert.Equal("10000.00", Text(strPage, "tdDepositTrading"));
    }

    [Fact]
    public void LinksOpenTheirReportsWithTheQueryString()
    {
        // Link targets are read from the page's script as lnkId: 'url' pairs. The expected
        // ProductId is 1 for Trading, 3 for IPO and 2 for MF, and every URL ends with the full
        // query string.
        Dictionary<string, string> dictLinks = Regex.Matches(Get(strQueryA), "(lnk\\w+): '([^']*)'")
            .ToDictionary(objMatch => objMatch.Groups[1].Value, objMatch => objMatch.Groups[2].Value);
        string strFTD = "../PaymentGateway/FundsTransferReport.aspx?AdvFundsView=Y&ProductId=";
        string strFW = "../PaymentGateway/FundAllocationReport.aspx?AdvFundsView=Y&ProductId=";
        string strMargin = "../Reports/MarginReport.aspx?AdvFundsView=Y&RptType=";
        Assert.Equal(new Dictionary<string, string> {
            { "lnkFTDTrading", strFTD + "1&" }, { "lnkFTDIPO", strFTD + "3&" }, { "lnkFTDMF", strFTD + "2&" },
            { "lnkFWTrading", strFW + "1&" }, { "lnkFWIPO", strFW + "3&" }, { "lnkFWMF", strFW + "2&" },
            { "lnkCollatBenefTrading", "../Reports/CollateralBenefit.aspx?AdvFundsView=Y&" },
            { "lnkCFSTrading", "../Reports/CreditForSaleBenefit.aspx?AdvFundsView=Y&" },
            { "lnkLimitUtilTrading", strMargin + "LU&Periodicity=1&" }, { "lnkBookedPLTrading", strMargin + "BPL&Periodicity=1&" },
            { "lnkMTMPLTrading", strMargin + "MPL&Periodicity=1&" } }.ToDictionary(kv => kv.Key, kv => kv.Value + strQueryA), dictLinks);
    }

    [Fact]
    public void TenXPlusCrpManagerVersionGetsItsLayout()
    {
        // USERB's manager version selects the 10X+CRP layout, whose ids differ from the legacy
        // ones.
        string strPage = Get(strQueryB);
        AssertLines(strPage, "tdDeposit_10004", "", "lbltdDeposit", "Deposit", "tdDepositTrading", "20000.00",
            "tdCashDepositVal", "12000.00", "tdManualCollateral", "Manual Collateral", "tdManualCollateralVal", "500.00",
            "tdFW", "Funds Withdrawal", "lbltdCollataralInner", "Collateral Benefit",
            "tdCollatDPPledgedVal", "2500.00", "tdCollatPoolPledgedVal", "1500.00", "tdCollatMaxLimitVal", "8000.00",
            "lbltdCFSInner", "Credit For Sale", "tdCFSSARVal", "400.00",
            "trOptionCFS_10004", "", "lbltdOptionCFSInner", "Option Credit For Sale", "tdOptionCFSTotal", "700.00",
            "tdOptionCFSSecVal", "700.00", "tdOptionCFSMaxVal", "1000.00", "tdTotalLimitTrading", "28200.00",
            "tdMultiplier", "Multiplier", "tdMultiplierTrading", "2.00", "tdMultiplierIPO", "NA", "lbltdLUInner", "Limit Utilization",
            "tdForAllocWdrw", "For Allocation/Withdrawal");
        // These legacy ids must be absent, not just empty: Text returns null only when no element
        // has the id.
        Assert.Null(Text(strPage, "tdDeposit"));
        Assert.Null(Text(strPage, "trAdhocDep"));
        Assert.Null(Text(strPage, "trCFSMaxLimit_10004"));
    }

    [Fact]
    public void T5LinesShowWithTheirSettingOn()
    {
        // These lines appear for USERB when the site runs with FUNDSVIEW_NEW_T5 on.
        string strPage = Get(strQueryB);
        AssertLines(strPage, "tdT5CollateralLimitText", "T5 Collateral Limit", "tdT5CollateralLimitVal", "4000.00",
            "tdT5HaircutLimitval", "3600.00", "tdT5CFSText", "T5 Credit For Sale", "tdT5CFSVal", "1800.00", "tdT5HaircutCFSVal", "1620.00");
        Assert.Contains("style=\"height:165px\"", strPage);
        Assert.Contains("style=\"height:120px\"", strPage);
    }

    [Fact]
    public void NegativeLinkedValuesAndWithdrawalLessReserve()
    {
        // Linked negatives show in parentheses, while tdMTMPLEqVal keeps a plain minus sign.
        string strPage = Get(strQueryA);
        AssertLines(strPage, "lnkFTDMF", "(200.00)", "lnkFWTrading", "(300.00)", "tdFWTotal", "(400.00)",
            "tdMTMPLEqVal", "-1000.00", "lnkMTMPLTrading", "(1250.50)", "tdMTMPLTotal", "(1250.50)",
            "tdForAllocWdrwTrading", "7200.00", "tdForAllocWdrwTotal", "7200.00");
        // In the same session, Weekly changes the withdrawal figure from 7200.00 to 3500.00.
        Assert.Equal("3500.00", Text(Submit(strPage, strQueryA, "2"), "tdForAllocWdrwTrading"));
        // A separate instance gives USERB its own session, so USERA's session in this client stays
        // as it was.
        Assert.Equal("0.00", Text(new FundsViewTests().Get(strQueryB), "tdForAllocWdrwTrading"));
    }

    [Fact]
    public void NoUserAndNoQueryStringLogsTheFailure()
    {
        // The path climbs from the test binaries to the site's App_Data, so the site must run from
        // this same checkout.
        string strLogPath = Path.Combine(AppContext.BaseDirectory, "../../../../src/App_Data/ErrorLog.txt");
        // Saving the current length means only lines written by this request are read; it is 0
        // when there is no log yet.
        long nLogLength = File.Exists(strLogPath) ? new FileInfo(strLogPath).Length : 0;
        // A fresh session with no query string has no logged-in user, so the page fails and logs
        // the failure.
        string strPage = Get("");
        Assert.Contains("id=\"ocDiv\" class=\"noDisplay\"", strPage);
        Assert.Equal("", Text(strPage, "tdDepositTrading"));
        using (FileStream objLog = File.OpenRead(strLogPath))
        {
            objLog.Seek(nLogLength, SeekOrigin.Begin);
            Assert.Contains("FundsViewAdv.aspx Page_Load: Object reference not set", new StreamReader(objLog).ReadToEnd());
        }
    }
}
