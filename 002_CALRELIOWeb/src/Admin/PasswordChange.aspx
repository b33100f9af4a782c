<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="PasswordChange.aspx.cs" Inherits="CALRELIO.Web.Admin.PasswordChange" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>修改密码</title>
</head>
<body>
    <form id="form1" runat="server">
        <h2>修改密码</h2>
        <table>
            <tr>
                <td>原密码：</td>
                <td><asp:TextBox ID="TxtPWY" runat="server" TextMode="Password" MaxLength="30" /></td>
            </tr>
            <tr>
                <td>新密码：</td>
                <td><asp:TextBox ID="TxtPW1" runat="server" TextMode="Password" MaxLength="30" /></td>
            </tr>
            <tr>
                <td>确认新密码：</td>
                <td><asp:TextBox ID="TxtPW2" runat="server" TextMode="Password" MaxLength="30" />
                    <asp:CompareValidator ID="CVPW" runat="server" ControlToValidate="TxtPW2" ControlToCompare="TxtPW1"
                        ErrorMessage="两次输入的新密码不一致" ForeColor="Red" Display="Dynamic" /></td>
            </tr>
            <tr>
                <td></td>
                <td><asp:Button ID="BtnSave" runat="server" Text="保存" OnClick="BtnSave_Click" /></td>
            </tr>
        </table>
    </form>
</body>
</html>
