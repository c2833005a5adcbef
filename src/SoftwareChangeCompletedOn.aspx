<%@ Page Language="C#" Inherits="Welririx.BRABERO.SoftwareChangeCompletedOn" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Complete Software Change</title></head>
<body>
<form id="Form1" runat="server">
<p><wx:NavigationBar ID="NavigationBar1" runat="server" Text="Complete Software Change" /></p>
<wx:GroupBox ID="GroupBox1" runat="server" GroupingText="Complete the selected changes">
<p><wx:EditBox ID="ebCompletedOn" runat="server" Caption="Completed On" Bind="SoftwareChange.QADateTime" /></p>
</wx:GroupBox>
<p><wx:Button ID="btnSave" runat="server" Text="Save" Command="OnCompletedSave" />
<wx:Button ID="btnCancel" runat="server" Text="Cancel" Command="OnCompletedCancel" /></p>
</form>
</body>
</html>
