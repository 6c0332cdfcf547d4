<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Default.aspx.cs" Inherits="AppService.L300.Config.Networking.App.Default" %>
<!DOCTYPE html>
<html>
<body>
    <form id="form1" runat="server">
        <asp:Image ID="Image1" runat="server" />
    </form>
</body>
</html>
