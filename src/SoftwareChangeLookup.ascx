<%@ Control Language="C#" Inherits="Welririx.BRABERO.SoftwareChangeLookup" %>
<p><wx:NavigationBar ID="NavigationBar1" runat="server" Text="Find software changes" /> <a href="Default.htm">Home</a></p>
<p><wx:EditBox ID="EBProductFamily" runat="server" Caption="Product Family" Bind="SoftwareChange.ProductFamily" />
<wx:EditBox ID="EBRelease" runat="server" Caption="Release" Bind="SoftwareChange.Release" />
<wx:EditBox ID="EBInitiatedBy" runat="server" Caption="Initiated By" Bind="SoftwareChange.InitiatedBy" /></p>
<p><wx:EditBox ID="EBAssignedTo" runat="server" Caption="Assigned To" Bind="SoftwareChange.AssignedTo" />
<wx:EditBox ID="EBQABy" runat="server" Caption="QA By" Bind="SoftwareChange.QABy" />
<wx:EditBox ID="EBDocumentedBy" runat="server" Caption="Documented By" Bind="SoftwareChange.DocumentedBy" /></p>
<p><wx:CheckBox ID="cbAssigned" runat="server" Text="Assigned" AutoPostBack="true" Command="OnAssignedSelect" />
<wx:CheckBox ID="cbOpenUnassigned" runat="server" Text="Open Unassigned" AutoPostBack="true" Command="OnOpenUnassignedSelect" />
<wx:Button ID="button1" runat="server" Text="Search" Command="PerformSearch" /></p>
<wx:Grid ID="Grid1" runat="server">
<wx:GridColumn ID="GDColSoftwareChangeKey" runat="server" HeaderText="Key" Bind="SoftwareChange.SoftwareChangeKey" />
<wx:GridColumn runat="server" HeaderText="Product Family" Bind="SoftwareChange.ProductFamily" />
<wx:GridColumn runat="server" HeaderText="Release" Bind="SoftwareChange.Release" />
<wx:GridColumn runat="server" HeaderText="Initiated By" Bind="SoftwareChange.InitiatedBy" />
<wx:GridColumn runat="server" HeaderText="Assigned To" Bind="SoftwareChange.AssignedTo" />
<wx:GridColumn runat="server" HeaderText="Designed By" Bind="SoftwareChange.DesignedBy" />
<wx:GridColumn runat="server" HeaderText="Initial Review By" Bind="SoftwareChange.InitialReviewBy" />
<wx:GridColumn runat="server" HeaderText="Code Review By" Bind="SoftwareChange.CodeReviewBy" />
<wx:GridColumn runat="server" HeaderText="Functional Review By" Bind="SoftwareChange.FuncReviewBy" />
<wx:GridColumn runat="server" HeaderText="QA By" Bind="SoftwareChange.QABy" />
<wx:GridColumn runat="server" HeaderText="QA Date" Bind="SoftwareChange.QADateTime" />
</wx:Grid>
<p><wx:MenuCommand ID="mnuAssign" runat="server" Text="Assign To" Command="OnAssignTo" />
<wx:MenuCommand ID="mnuComplete" runat="server" Text="Complete" Command="OnComplete" /></p>
