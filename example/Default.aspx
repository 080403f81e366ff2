<%@ Page Language="C#" %>
<%@ Register Assembly="ExtendControl2" Namespace="ExtendControl2" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head><title>ExtendControl2</title></head>
<body>
<form id="form1" runat="server">
    <ext:ExtTextBox2 ID="amount" runat="server" Z_FieldID="amount" Z_FieldType="数值" Z_decimalDigits="3" Z_Required="true" Z_RequiredTip="请输入金额" Z_Value="12.5" />
    <ext:ExtTxbPsd2 ID="password" runat="server" Z_FieldID="password" Z_FieldType="字符" Z_Required="true" />
    <ext:ExtTextArea2 ID="memo" runat="server" Z_FieldID="memo" Z_FieldType="备注" Z_Value="<第一行> & 第二行" />
    <ext:ExtSelect2 ID="color" runat="server" Z_FieldID="color" Z_FieldType="字符" Z_Options="红;绿;蓝" />
    <ext:ExtCheckbox2 ID="paid" runat="server" Z_FieldID="paid" Z_FieldType="逻辑" Z_Checked="true" />
    <ext:ExtHidden2 ID="orderId" runat="server" Z_FieldID="orderId" Z_Value="42" />
    <ext:ExtLabel2 ID="title" runat="server" Z_FieldID="title" Z_FieldType="字符" Z_Value="订单 42" />
    <ext:ExtFile ID="upload" runat="server" Z_FileType="附件" Z_SourceFormID="F1" Z_SourceTableName="T_Order" Z_SourceRecNo="42" />
    <ext:ExtAttachment ID="attachment" runat="server" Z_FileType="图片" Z_SourceFormID="F1" Z_SourceTableName="T_Order" Z_SourceRecNo="42" Z_SourceImageID="img1" />
    <ext:ExtImage ID="image" runat="server" Z_SourceFormID="F1" Z_SourceTableName="T_Order" Z_SourceRecNo="42" />
</form>
</body>
</html>
