<%@ Page Language="C#" Inherits="Welririx.BRABERO.CreateSoftwareChange" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>New software change</title></head>
<body>
<form id="Form1" runat="server">
<p><wx:NavigationBar ID="NBCreateSoftwareChange" runat="server" Text="New software change" /> <a href="Default.htm">Home</a></p>
<wx:GroupBox ID="GroupBox1" runat="server" GroupingText="Software change">
<p><wx:EditBox ID="EBProductFamily" runat="server" Caption="Product Family" Bind="SoftwareChange.ProductFamily" Required="true" /></p>
<p><wx:EditBox ID="EBRelease" runat="server" Caption="Release" Bind="SoftwareChange.Release" /></p>
<p><wx:EditBox ID="EBExpectedReleaseDateTime" runat="server" Caption="Expected Release" Bind="SoftwareChange.ExpectedReleaseDateTime" /></p>
<p><wx:EditBox ID="EBInitiatedBy" runat="server" Caption="Initiated By" Bind="SoftwareChange.InitiatedBy" /></p>
<p><wx:EditBox ID="EBAssignedTo" runat="server" Caption="Assigned To" Bind="SoftwareChange.AssignedTo" /></p>
<p><wx:HTMLComments ID="HTMLCSoftwareChangeDescription" runat="server" Caption="Description" Bind="SoftwareChange.Description" /></p>
</wx:GroupBox>
<wx:Button ID="btnSave" runat="server" Text="Save" Command="SaveSoftwareChange" />
</form>
</body>
</html>
