<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="WebInfo_Up.aspx.cs" Inherits="CALRELIO.Web.Admin.WebInfo_Up" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>网站信息</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>网站信息</h2>
        <table>
            <tr>
                <td>网站Logo：</td>
                <td><asp:Image ID="ImgLogo" runat="server" AlternateText="Logo" /><br />
                    <asp:FileUpload ID="FULogo" runat="server" />
                    <asp:Button ID="BtnUpLogo" runat="server" Text="上传Logo" OnClick="BtnUpLogo_Click" /></td>
            </tr>
            <tr>
                <td>网站图标：</td>
                <td><asp:FileUpload ID="FUIco" runat="server" />
                    <asp:Button ID="BtnIco" runat="server" Text="上传图标" OnClick="BtnIco_Click" /></td>
            </tr>
            <tr>
                <td>网站名称：</td>
                <td><asp:TextBox ID="txtWebName" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>首页名称：</td>
                <td><asp:TextBox ID="TxtSiteName" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>公司名称：</td>
                <td><asp:TextBox ID="TxtCompanyName" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>Email：</td>
                <td><asp:TextBox ID="TxtEmail" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>电话：</td>
                <td><asp:TextBox ID="TxtPhone" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>全国电话：</td>
                <td><asp:TextBox ID="TxtAllPhone" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>邮编：</td>
                <td><asp:TextBox ID="TxtPost" runat="server" Width="200" /></td>
            </tr>
            <tr>
                <td>地址：</td>
                <td><asp:TextBox ID="TxtAddress" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>QQ：</td>
                <td><asp:TextBox ID="TxtQQ" runat="server" Width="200" /></td>
            </tr>
            <tr>
                <td>网站描述：</td>
                <td><asp:TextBox ID="TxtDes" runat="server" TextMode="MultiLine" Rows="4" Columns="70" /></td>
            </tr>
            <tr>
                <td>关键词：</td>
                <td><asp:TextBox ID="TxtKeywords" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>备案号：</td>
                <td><asp:TextBox ID="TxtRecord" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>版权：</td>
                <td><asp:TextBox ID="TxtCopyright" runat="server" Width="400" /></td>
            </tr>
            <tr>
                <td>模板目录：</td>
                <td><asp:TextBox ID="TxtTemplate" runat="server" Width="200" /></td>
            </tr>
            <tr>
                <td>底部文字：</td>
                <td><asp:TextBox ID="TxtFootWords" runat="server" TextMode="MultiLine" Rows="4" Columns="70" /></td>
            </tr>
            <tr>
                <td>营销代码：</td>
                <td><asp:TextBox ID="TxtYingXiao" runat="server" TextMode="MultiLine" Rows="4" Columns="70" /></td>
            </tr>
            <tr>
                <td>热门搜索：</td>
                <td><asp:TextBox ID="TxtHotSearch" runat="server" Width="400" />（以 | 分隔）</td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
