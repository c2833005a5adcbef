<%@ Page Language="C#" Inherits="Welririx.BRABERO.SoftwareChangeAssignTo" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Assign Software Change</title></head>
<body>
<form id="Form1" runat="server">
<p><wx:NavigationBar ID="NavigationBar1" runat="server" Text="Assign Software Change" /></p>
<wx:GroupBox ID="GroupBox1" runat="server" GroupingText="Assign the selected changes">
<p><wx:EditBox ID="ebAssignTo" runat="server" Caption="QA By" Bind="SoftwareChange.QABy" /></p>
</wx:GroupBox>
<p><wx:Button ID="button1" runat="server" Text="Save" Command="OnAssignToSave" />
<wx:Button ID="button2" runat="server" Text="Cancel" Command="CloseView" /></p>
</form>
</body>
</html>
