<%@ Page Language="C#" AutoEventWireup="true" CodeFile="FundsViewAdv.aspx.cs" Inherits="Reports_FundsViewAdv" %>
<%@ Register Src="~/UserControls/PageMenu.ascx" TagPrefix="uc" TagName="PageMenu" %>
<!DOCTYPE html>
<html>
<head>
    <title>Funds View</title>
    <%= strCSS %>
</head>
<body>
<form id="frmFundsView" runat="server">
    <uc:PageMenu ID="PMUC1" runat="server" />
    <h3>Funds View - <%= strExchangeCaption %></h3>
    <asp:Label ID="lblMessage" runat="server" CssClass="message" />
    <div>Periodicity <select id="cmbPeriodicity" runat="server"></select>
        <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" /></div>
    <div id="ocDiv" runat="server" class="noDisplay">
    <table class="grid">
        <tr class="grdHeader"><td id="tdHeadDesc" runat="server"/><td id="tdHeadTrading" runat="server"/><td id="tdHeadIPO" runat="server"/><td id="tdHeadMF" runat="server"/><td id="tdHeadTotal" runat="server"/></tr>
        <tr id="trDeposit" runat="server"><td id="tdDeposit" runat="server"/><td id="tdDeposit_10004" runat="server" visible="false"><asp:Label ID="lbltdDeposit" runat="server"/></td>
            <td id="tdDepositTrading" runat="server"/><td id="tdDepositIPO" runat="server"/><td id="tdDepositMF" runat="server"/><td id="tdDepositTotal" runat="server"/></tr>
        <tr id="trDepositSection_10004" runat="server" visible="false"><td colspan="5"><table class="inner">
            <tr><td id="tdCashDeposit" runat="server"/><td id="tdCashDepositVal" runat="server"/></tr>
            <tr><td id="tdAdhocDeposit" runat="server"/><td id="tdAdhocDepositVal" runat="server"/></tr>
            <tr><td id="tdOverdraftLimit" runat="server"/><td id="tdOverdraftLimitVal" runat="server"/></tr>
            <tr><td id="tdNotionalDeposit" runat="server"/><td id="tdNotionalDepositVal" runat="server"/></tr>
            <tr><td id="tdMiscDeposit" runat="server"/><td id="tdMiscDepositVal" runat="server"/></tr>
            <tr><td id="tdManualCollateral" runat="server"/><td id="tdManualCollateralVal" runat="server"/></tr>
        </table></td></tr>
        <tr id="trFTD" runat="server"><td id="tdFTD" runat="server"/><td><a id="lnkFTDTrading" runat="server"/></td><td><a id="lnkFTDIPO" runat="server"/></td>
            <td><a id="lnkFTDMF" runat="server"/></td><td id="tdFTDTotal" runat="server"/></tr>
        <tr id="trFW" runat="server"><td id="tdFW" runat="server"/><td><a id="lnkFWTrading" runat="server"/></td><td><a id="lnkFWIPO" runat="server"/></td>
            <td><a id="lnkFWMF" runat="server"/></td><td id="tdFWTotal" runat="server"/></tr>
        <tr id="trAdhocDep" runat="server" visible="false"><td id="tdAdhocDep" runat="server"/><td id="tdAdhocDepTrading" runat="server"/><td id="tdAdhocDepIPO" runat="server"/>
            <td id="tdAdhocDepMF" runat="server"/><td id="tdAdhocDepTotal" runat="server"/></tr>
        <tr id="trCollatBenef" runat="server"><td><asp:Label ID="lbltdCollataralInner" runat="server"/>
            <div class="inner" style="height:<%= strcolBenftDivSize %>"><table>
                <tr><td id="tdCollatBenefDP" runat="server"/><td id="tdCollatBenefDPVal" runat="server"/></tr>
                <tr><td id="tdCollatBenefPool" runat="server"/><td id="tdCollatBenefPoolVal" runat="server"/></tr>
                <tr><td id="tdCollatBenefSAR" runat="server"/><td id="tdCollatBenefSARVal" runat="server"/></tr>
                <tr id="trCollatDPPledged_10004" runat="server" visible="false"><td id="tdCollatDPPledged" runat="server"/><td id="tdCollatDPPledgedVal" runat="server"/></tr>
                <tr id="trCollatPoolPledged_10004" runat="server" visible="false"><td id="tdCollatPoolPledged" runat="server"/><td id="tdCollatPoolPledgedVal" runat="server"/></tr>
                <tr id="trCollatMaxLimit_10004" runat="server" visible="false"><td id="tdCollatMaxLimit" runat="server"/><td id="tdCollatMaxLimitVal" runat="server"/></tr>
                <tr id="trT5CollateralLimit" runat="server" visible="false"><td id="tdT5CollateralLimitText" runat="server"/><td id="tdT5CollateralLimitVal" runat="server"/></tr>
                <tr id="trT5HaircutLimit" runat="server" visible="false"><td id="tdT5HaircutLimitText" runat="server"/><td id="tdT5HaircutLimitval" runat="server"/></tr>
            </table></div></td>
            <td><a id="lnkCollatBenefTrading" runat="server"/></td><td id="tdCollatBenefIPO" runat="server"/><td id="tdCollatBenefMF" runat="server"/><td id="tdCollatBenefTotal" runat="server"/></tr>
        <tr id="trCFS" runat="server"><td><asp:Label ID="lbltdCFSInner" runat="server"/>
            <div class="inner" style="height:<%= strcfsDivSize %>"><table>
                <tr><td id="tdCFSDP" runat="server"/><td id="tdCFSDPVal" runat="server"/></tr>
                <tr><td id="tdCFSPool" runat="server"/><td id="tdCFSPoolVal" runat="server"/></tr>
                <tr><td id="tdCFSSAR" runat="server"/><td id="tdCFSSARVal" runat="server"/></tr>
                <tr id="trCFSMaxLimit_10004" runat="server" visible="false"><td id="tdCFSMaxLimit" runat="server"/><td id="tdCFSMaxLimitVal" runat="server"/></tr>
                <tr id="trT5CFS" runat="server" visible="false"><td id="tdT5CFSText" runat="server"/><td id="tdT5CFSVal" runat="server"/></tr>
                <tr id="trT5HaircutCFS" runat="server" visible="false"><td id="tdT5HaircutCFSText" runat="server"/><td id="tdT5HaircutCFSVal" runat="server"/></tr>
            </table></div></td>
            <td><a id="lnkCFSTrading" runat="server"/></td><td id="tdCFSIPO" runat="server"/><td id="tdCFSMF" runat="server"/><td id="tdCFSTotal" runat="server"/></tr>
        <tr id="trOptionCFS_10004" runat="server" visible="false"><td><asp:Label ID="lbltdOptionCFSInner" runat="server"/></td>
            <td id="tdOptionCFSTrading" runat="server"/><td id="tdOptionCFSIPO" runat="server"/><td id="tdOptionCFSMF" runat="server"/><td id="tdOptionCFSTotal" runat="server"/></tr>
        <tr id="trOptionCFSSection_10004" runat="server" visible="false"><td colspan="5"><div class="inner" style="height:<%= stroptioncfsDivSize %>"><table>
            <tr><td id="tdOptionCFSSec" runat="server"/><td id="tdOptionCFSSecVal" runat="server"/></tr>
            <tr id="trOptionCFSMax_10004" runat="server" visible="false"><td id="tdOptionCFSMax" runat="server"/><td id="tdOptionCFSMaxVal" runat="server"/></tr>
        </table></div></td></tr>
        <tr id="trTotalLimit" runat="server"><td id="tdTotalLimit" runat="server"/><td id="tdTotalLimitTrading" runat="server"/><td id="tdTotalLimitIPO" runat="server"/>
            <td id="tdTotalLimitMF" runat="server"/><td id="tdTotalLimitTotal" runat="server"/></tr>
        <tr id="trMultiplier_10004" runat="server" visible="false"><td id="tdMultiplier" runat="server"/><td id="tdMultiplierTrading" runat="server"/><td id="tdMultiplierIPO" runat="server"/>
            <td id="tdMultiplierMF" runat="server"/><td id="tdMultiplierTotal" runat="server"/></tr>
        <tr id="trLimitUtil" runat="server"><td><asp:Label ID="lbltdLUInner" runat="server"/><table class="inner">
                <tr><td id="tdLimitUtilEq" runat="server"/><td id="tdLimitUtilEqVal" runat="server"/></tr>
                <tr><td id="tdLimitUtilEqDerv" runat="server"/><td id="tdLimitUtilEqDervVal" runat="server"/></tr>
                <tr><td id="tdLimitUtilComm" runat="server"/><td id="tdLimitUtilCommVal" runat="server"/></tr>
                <tr><td id="tdLimitUtilCurr" runat="server"/><td id="tdLimitUtilCurrVal" runat="server"/></tr>
                <tr><td id="tdLimitMF" runat="server"/><td id="tdLimitMFVal" runat="server"/></tr>
            </table></td>
            <td><a id="lnkLimitUtilTrading" runat="server"/></td><td id="tdLimitUtilIPO" runat="server"/><td id="tdLimitUtilMF" runat="server"/><td id="tdLimitUtilTotal" runat="server"/></tr>
        <tr id="trBookedPL" runat="server"><td><asp:Label ID="lbltdBPLInner" runat="server"/><table class="inner">
                <tr><td id="tdBookedPLEq" runat="server"/><td id="tdBookedPLEqVal" runat="server"/></tr>
                <tr><td id="tdBookedPLEqDerv" runat="server"/><td id="tdBookedPLEqDervVal" runat="server"/></tr>
                <tr><td id="tdBookedPLComm" runat="server"/><td id="tdBookedPLCommVal" runat="server"/></tr>
                <tr><td id="tdBookedPLCurr" runat="server"/><td id="tdBookedPLCurrVal" runat="server"/></tr>
            </table></td>
            <td><a id="lnkBookedPLTrading" runat="server"/></td><td id="tdBookedPLIPO" runat="server"/><td id="tdBookedPLMF" runat="server"/><td id="tdBookedPLTotal" runat="server"/></tr>
        <tr id="trMTMPL" runat="server"><td><asp:Label ID="lbltdMPLInner" runat="server"/><table class="inner">
                <tr><td id="tdMTMPLEq" runat="server"/><td id="tdMTMPLEqVal" runat="server"/></tr>
                <tr><td id="tdMTMPLEqDerv" runat="server"/><td id="tdMTMPLEqDervVal" runat="server"/></tr>
                <tr><td id="tdMTMPLComm" runat="server"/><td id="tdMTMPLCommVal" runat="server"/></tr>
                <tr><td id="tdMTMPLCurr" runat="server"/><td id="tdMTMPLCurrVal" runat="server"/></tr>
            </table></td>
            <td><a id="lnkMTMPLTrading" runat="server"/></td><td id="tdMTMPLIPO" runat="server"/><td id="tdMTMPLMF" runat="server"/><td id="tdMTMPLTotal" runat="server"/></tr>
        <tr id="trTotalUtil" runat="server"><td id="tdTotalUtil" runat="server"/><td id="tdTotalUtilTrading" runat="server"/><td id="tdTotalUtilIPO" runat="server"/>
            <td id="tdTotalUtilMF" runat="server"/><td id="tdTotalUtilTotal" runat="server"/></tr>
        <tr id="trNetAvailFundUtil" runat="server"><td id="tdNetAvailFundUtil" runat="server"/><td id="tdNetAvailFundTrading" runat="server"/><td id="tdNetAvailFundIPO" runat="server"/>
            <td id="tdNetAvailFundMF" runat="server"/><td id="tdNetAvailFundTotal" runat="server"/></tr>
        <tr id="trForTrad" runat="server"><td id="tdForTrad" runat="server"/><td id="tdForTradTrading" runat="server"/><td id="tdForTradIPO" runat="server"/>
            <td id="tdForTradMF" runat="server"/><td id="tdForTradTotal" runat="server"/></tr>
        <tr id="trForAllocWdrw" runat="server"><td id="tdForAllocWdrw" runat="server"/><td id="tdForAllocWdrwTrading" runat="server"/><td id="tdForAllocWdrwIPO" runat="server"/>
            <td id="tdForAllocWdrwMF" runat="server"/><td id="tdForAllocWdrwTotal" runat="server"/></tr>
    </table>
    </div>
</form>
<script type="text/javascript">
    // Each link opens the report URL that Page_Load built for it.
    var objLinks = {
        lnkFTDTrading: '<%= HttpUtility.JavaScriptStringEncode(strTradingFTDURL) %>', lnkFTDIPO: '<%= HttpUtility.JavaScriptStringEncode(strIPOFTDURL) %>', lnkFTDMF: '<%= HttpUtility.JavaScriptStringEncode(strMFFTDURL) %>',
        lnkFWTrading: '<%= HttpUtility.JavaScriptStringEncode(strTradingFundWithdrawalURL) %>', lnkFWIPO: '<%= HttpUtility.JavaScriptStringEncode(strIPOFundWithdrawalURL) %>', lnkFWMF: '<%= HttpUtility.JavaScriptStringEncode(strMFFundWithdrawalURL) %>',
        lnkCollatBenefTrading: '<%= HttpUtility.JavaScriptStringEncode(strCollateralBenefitURL) %>', lnkCFSTrading: '<%= HttpUtility.JavaScriptStringEncode(strCreditForSaleURL) %>',
        lnkLimitUtilTrading: '<%= HttpUtility.JavaScriptStringEncode(strLimitUtilizationURL) %>', lnkBookedPLTrading: '<%= HttpUtility.JavaScriptStringEncode(strBookedProfitLossURL) %>',
        lnkMTMPLTrading: '<%= HttpUtility.JavaScriptStringEncode(strMTMProfitLossURL) %>'
    };
    for (var strId in objLinks)
        document.getElementById(strId).href = objLinks[strId];
</script>
</body>
</html>
