<%@ Page Language="C#" CodeBehind="Default.aspx.cs" Inherits="TestCompositeControls._Default" %>
<%@ Register Assembly="PredictiveSearchControl" Namespace="PredictiveSearchControl" TagPrefix="cc1" %>
<html>
<body>
    <form id="form1" runat="server">
        <cc1:PredictiveSearchControl ID="PredictiveSearchControl1" runat="server" Width="200px" IgnoreCaseSensitive="true" DisplayMember="EmpFirstName" ValueMember="EmpFirstName" />
    </form>
</body>
</html>
