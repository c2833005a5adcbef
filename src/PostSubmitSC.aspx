<%@ Page Language="C#" Inherits="Welririx.BRABERO.PostSubmitSC" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Software change saved</title></head>
<body>
<form id="Form1" runat="server">
<p><wx:NavigationBar ID="NavigationBar1" runat="server" Text="Software change saved" /> <a href="Default.htm">Home</a></p>
<p><wx:Label ID="Label1" runat="server" Text="Software change" /> <wx:Label ID="lbSoftwareChangeNo" runat="server" /> <wx:Label ID="lbMessage" runat="server" /></p>
<wx:SubProcessBox ID="SubProcessBox1" runat="server" />
<p><wx:Button ID="btnView" runat="server" Text="View" Command="OpenInfoviewer" />
<wx:Button ID="btnNew" runat="server" Text="New" Command="RestartProcess" /></p>
</form>
</body>
</html>
