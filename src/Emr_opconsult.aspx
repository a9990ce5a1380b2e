<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Emr_opconsult.aspx.cs" Inherits="EMR_OPConsult" %>
<!DOCTYPE html>
<html>
<head>
    <title>OP Consultation</title>
</head>
<body>
    <div style="float: right; width: 300px;">
        <div id="divVHeading" runat="server"></div>
        <div id="divVtlslists" runat="server"></div>
    </div>
</body>
</html>
