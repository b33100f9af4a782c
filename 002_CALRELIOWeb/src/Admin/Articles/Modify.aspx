<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Modify.aspx.cs" Inherits="CALRELIO.Web.Admin.Articles.Modify" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改文章</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改文章</h2>
        <asp:Label ID="LblType" runat="server" style="display:none" />
        <asp:Label ID="lblId" runat="server" style="display:none" />
        <asp:Label ID="lblMenuId" runat="server" style="display:none" />
        <table>
            <tr>
                <td>所属栏目：</td>
                <td><asp:DropDownList ID="DDLMenuID" runat="server" /></td>
            </tr>
            <tr>
                <td>标题：</td>
                <td><asp:TextBox ID="TxtTitle" runat="server" Width="500" MaxLength="200" /></td>
            </tr>
            <tr>
                <td>内容：</td>
                <td><asp:TextBox ID="TxtContent" runat="server" TextMode="MultiLine" Rows="20" Columns="100" /></td>
            </tr>
            <tr>
                <td>推荐：</td>
                <td><asp:CheckBox ID="CBTui" runat="server" Text="推荐" /></td>
            </tr>
            <tr>
                <td>关键词：</td>
                <td><asp:TextBox ID="TxtKeyWords" runat="server" Width="500" /></td>
            </tr>
            <tr>
                <td>描述：</td>
                <td><asp:TextBox ID="TxtDes" runat="server" TextMode="MultiLine" Rows="3" Columns="70" /></td>
            </tr>
            <tr>
                <td>来源：</td>
                <td><asp:TextBox ID="TxtSource" runat="server" Width="300" /></td>
            </tr>
            <tr>
                <td>标题图片：</td>
                <td><asp:FileUpload ID="FUHandPic" runat="server" />（仅图片文章）<br />
                    <asp:Image ID="ImgHandPic" runat="server" AlternateText="" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
