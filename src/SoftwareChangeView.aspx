<%@ Page Language="C#" Inherits="Welririx.BRABERO.SoftwareChangeView" %>
<!DOCTYPE html>
<html>
<head runat="server"><title>Software change</title></head>
<body>
<form id="Form1" runat="server">
<p><wx:NavigationBar ID="NavigationBar1" runat="server" Text="Software change" /></p>
<wx:GroupBox ID="GroupBox2" runat="server" GroupingText="Software change">
<p><wx:EditBox ID="EBSoftwareChangeKey" runat="server" Caption="Key" Bind="SoftwareChange.SoftwareChangeKey" ReadOnly="true" /></p>
<p><wx:EditBox ID="EBProductFamily" runat="server" Caption="Product Family" Bind="SoftwareChange.ProductFamily" /></p>
<p><wx:EditBox ID="EBRelease" runat="server" Caption="Release" Bind="SoftwareChange.Release" /></p>
<p><wx:EditBox ID="EBExpectedReleaseDateTime" runat="server" Caption="Expected Release" Bind="SoftwareChange.ExpectedReleaseDateTime" /></p>
<p><wx:EditBox ID="EBInitiatedBy" runat="server" Caption="Initiated By" Bind="SoftwareChange.InitiatedBy" /></p>
<p><wx:EditBox ID="EBInitiatedDateTime" runat="server" Caption="Initiated Date" Bind="SoftwareChange.InitiatedDateTime" /></p>
<p><wx:EditBox ID="EBAssignedTo" runat="server" Caption="Assigned To" Bind="SoftwareChange.AssignedTo" /></p>
<p><wx:EditBox ID="EBAssignedDateTime" runat="server" Caption="Assigned Date" Bind="SoftwareChange.AssignedDateTime" /></p>
<p><wx:EditBox ID="EBDesignedBy" runat="server" Caption="Designed By" Bind="SoftwareChange.DesignedBy" /></p>
<p><wx:EditBox ID="EBDesignedDateTime" runat="server" Caption="Designed Date" Bind="SoftwareChange.DesignedDateTime" /></p>
<p><wx:EditBox ID="EBInitialReviewBy" runat="server" Caption="Initial Review By" Bind="SoftwareChange.InitialReviewBy" /></p>
<p><wx:EditBox ID="EBInitialReviewDateTime" runat="server" Caption="Initial Review Date" Bind="SoftwareChange.InitialReviewDateTime" /></p>
<p><wx:EditBox ID="EBCodeReviewBy" runat="server" Caption="Code Review By" Bind="SoftwareChange.CodeReviewBy" /></p>
<p><wx:EditBox ID="EBCodeReviewDateTime" runat="server" Caption="Code Review Date" Bind="SoftwareChange.CodeReviewDateTime" /></p>
<p><wx:EditBox ID="EBFuncReviewBy" runat="server" Caption="Functional Review By" Bind="SoftwareChange.FuncReviewBy" /></p>
<p><wx:EditBox ID="EBFuncReviewDateTime" runat="server" Caption="Functional Review Date" Bind="SoftwareChange.FuncReviewDateTime" /></p>
<p><wx:EditBox ID="EBDocumentedBy" runat="server" Caption="Documented By" Bind="SoftwareChange.DocumentedBy" /></p>
<p><wx:EditBox ID="EBDocumentedDateTime" runat="server" Caption="Documented Date" Bind="SoftwareChange.DocumentedDateTime" /></p>
<p><wx:EditBox ID="EBQABy" runat="server" Caption="QA By" Bind="SoftwareChange.QABy" /></p>
<p><wx:EditBox ID="EBQADateTime" runat="server" Caption="QA Date" Bind="SoftwareChange.QADateTime" /></p>
<p><wx:EditBox ID="EBCompletedDateTime" runat="server" Caption="Completed Date" Bind="SoftwareChange.CompletedDateTime" /></p>
<p><wx:HTMLComments ID="HTMLComments2" runat="server" Caption="Description" Bind="SoftwareChange.Description" /></p>
</wx:GroupBox>
<p><wx:Button ID="button1" runat="server" Text="Save" Command="SaveSoftwareChange" />
<wx:Button ID="button2" runat="server" Text="Close" Command="CloseView" /></p>
</form>
</body>
</html>
