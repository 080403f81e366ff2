/*
 * Renders each ExtendControl2 control into a string and checks the exact HTML attributes, their
 * order and the easyui data-options that the control writes for a given mix of Z_ properties.
 * Every rendering test goes through Render, so expected strings never contain the writer's line
 * breaks or tabs between tags. Text boxes start from the TextBox helper, so their expectations all
 * refer to the field "amount". The last two tests check settings objects instead: their default
 * values and the property list their type converter exposes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.UI;
using ExtendControl2;
using Xunit;

namespace ExtendControl2.Tests
{
    /// <summary>
    /// Each control is rendered the way ASP.NET renders it in a page: RenderControl over an
    /// HtmlTextWriter. The assertions read the HTML it writes, with the writer's indenting between
    /// tags left out.
    /// </summary>
    public class ControlRenderingTests
    {
        /// <summary>
        /// A fresh StringWriter on each call means repeated Render calls on the same control never
        /// share output, so tests can change a property and render again.
        /// </summary>
        static string Render(Control control)
        {
            StringWriter sw = new StringWriter();
            control.RenderControl(new HtmlTextWriter(sw));
            // Only whitespace that sits between a closing '>' and the next '<' is removed, e.g.
            // "</a>\r\n\t<div" becomes "</a><div"; spaces inside attribute values or text content
            // are kept.
            return Regex.Replace(sw.ToString(), ">\\s+<", "><");
        }

        /// <summary>
        /// Only the field ID and type are set, so every other property keeps the control's own
        /// default.
        /// </summary>
        static ExtTextBox2 TextBox(FieldType2 type)
        {
            ExtTextBox2 t = new ExtTextBox2();
            t.Z_FieldID = "amount";
            t.Z_FieldType = type;
            return t;
        }

        #region 文本框
        [Fact]
        public void TextBoxRendersEasyuiTextInputForItsField()
        {
            ExtTextBox2 t = TextBox(FieldType2.空);
            t.Z_Value = "abc";
            string html = Render(t);

            // StartsWith pins the attribute order as well as the values; &#39; is the HTML-encoded
            // apostrophe around the field ID inside the onChange script.
            Assert.StartsWith("<input type=\"text\" FieldID=\"amount\" name=\"amount\" plugin=\"textbox\" class=\"easyui-textbox\"", html);
            Assert.Contains("data-options=\"width:150,height:20,onChange:function(newValue, oldValue){", html);
            Assert.Contains("Page.Formula(&#39;amount&#39;,newValue, oldValue)", html);
            Assert.Contains("value=\"abc\"", html);
            // With the 空 type, no FieldType2 attribute is written at all.
            Assert.DoesNotContain("FieldType2", html);
        }

        /// <summary>
        /// Each row gives the field type, an optional decimal-digit setting, the expected plugin
        /// name and the expected start of data-options. For example, 数值 with no digits yields
        /// precision:2, while "4" yields precision:4; 整数 gets no precision, and 备注 adds
        /// multiline:true with height:50.
        /// </summary>
        [Theory]
        [InlineData(FieldType2.整数, null, "numberbox", "data-options=\"width:150")]
        [InlineData(FieldType2.数值, null, "numberbox", "data-options=\"precision:2,width:150")]
        [InlineData(FieldType2.数值, "4", "numberbox", "data-options=\"precision:4,width:150")]
        [InlineData(FieldType2.日期, null, "datebox", "data-options=\"width:150")]
        [InlineData(FieldType2.时间, null, "datetimebox", "data-options=\"width:150")]
        [InlineData(FieldType2.备注, null, "textbox", "data-options=\"multiline:true,width:150,height:50,onChange")]
        [InlineData(FieldType2.字符, null, "textbox", "data-options=\"width:150")]
        public void TextBoxPluginFollowsFieldType(FieldType2 type, string decimalDigits, string plugin, string options)
        {
            ExtTextBox2 t = TextBox(type);
            // A null digit value leaves Z_decimalDigits at its default, which is what the
            // precision:2 row relies on.
            if (decimalDigits != null)
            {
                t.Z_decimalDigits = decimalDigits;
            }
            string html = Render(t);

            // Concatenating the enum writes its name, so 日期 is expected as FieldType2="日期"
            // plugin="datebox".
            Assert.Contains("FieldType2=\"" + type + "\" plugin=\"" + plugin + "\"", html);
            Assert.Contains("class=\"easyui-" + plugin + "\" " + options, html);
            // With Z_Required left false, nothing follows the three closing braces inside
            // data-options.
            Assert.EndsWith("} } }\" />", html);
        }

        [Fact]
        public void TextBoxRequiredWritesTipOrDefaultMessage()
        {
            ExtTextBox2 t = TextBox(FieldType2.字符);
            t.Z_Required = true;
            // For a typed box the required clause is appended after the closing braces, and both
            // messages fall back to 不可为空; &quot; is the encoded double quote.
            Assert.Contains("} } },required:true,missingMessage:&quot;不可为空&quot;,invalidMessage:&quot;不可为空&quot;\"", Render(t));
            Assert.Contains("isRequired=\"true\"", Render(t));

            // One tip replaces both the missing and the invalid message.
            t.Z_RequiredTip = "请输入金额";
            Assert.Contains("required:true,missingMessage:&quot;请输入金额&quot;,invalidMessage:&quot;请输入金额&quot;\"", Render(t));

            ExtTextBox2 plain = TextBox(FieldType2.空);
            plain.Z_Required = true;
            string html = Render(plain);
            Assert.Contains("isRequired=\"true\"", html);
            // For the 空 type the required flag moves to the front of data-options instead of being
            // appended at the end.
            Assert.Contains("data-options=\"required:true,width:150", html);
        }

        [Fact]
        public void TextBoxReadOnlyOrDisabledIsEasyuiReadonly()
        {
            ExtTextBox2 plain = TextBox(FieldType2.空);
            plain.Z_disabled = true;
            // Z_disabled on a plain box adds the txbreadonly class and puts readonly:true first; a
            // later required:true then follows it.
            Assert.Contains("class=\"easyui-textbox txbreadonly\" data-options=\"readonly:true,width:150", Render(plain));
            plain.Z_Required = true;
            Assert.Contains("data-options=\"readonly:true,required:true,width:150", Render(plain));

            ExtTextBox2 date = TextBox(FieldType2.日期);
            date.Z_readOnly = true;
            string html = Render(date);
            Assert.Contains("class=\"easyui-datebox txbreadonly\" data-options=\"readonly:true,width:150", html);
            // Z_readOnly gives the same easyui readonly output, and no disabled attribute appears
            // anywhere in the HTML.
            Assert.DoesNotContain("disabled", html);
        }

        [Fact]
        public void TextBoxHiddenByStyleGetsNoPlugin()
        {
            ExtTextBox2 t = TextBox(FieldType2.数值);
            // This style string makes the control drop plugin, class and data-options, while value
            // and NoSave are still written.
            t.Style.Value = "Display: None";
            t.Z_Value = "12";
            t.Z_NoSave = true;
            string html = Render(t);

            Assert.DoesNotContain("plugin", html);
            Assert.DoesNotContain("class", html);
            Assert.DoesNotContain("data-options", html);
            Assert.Contains("value=\"12\" NoSave=\"True\"", html);
        }

        [Fact]
        public void TextBoxWithoutFieldIdHasNoName()
        {
            ExtTextBox2 t = TextBox(FieldType2.空);
            t.Z_FieldID = "";
            string html = Render(t);

            Assert.DoesNotContain("FieldID", html);
            Assert.DoesNotContain("name=", html);
            // An empty field ID removes FieldID and name, yet the formula call is still written,
            // with an empty field name.
            Assert.Contains("Page.Formula(&#39;&#39;", html);
        }
        #endregion

        #region 密码框
        [Fact]
        public void PasswordBoxRendersPasswordInput()
        {
            ExtTxbPsd2 p = new ExtTxbPsd2();
            p.Z_FieldID = "pwd";
            p.Z_Value = "secret";
            p.Z_readOnly = true;
            // Without a field type no class other than txb and no data-options appear; readonly is
            // the bool's "True" text.
            Assert.Equal("<input type=\"password\" FieldID=\"pwd\" name=\"pwd\" class=\"txb\" value=\"secret\" readonly=\"True\" />", Render(p));
        }

        [Fact]
        public void PasswordBoxValidatesOnlyWithFieldType()
        {
            // Z_Required alone changes nothing until Z_FieldType is set; then easyui-validatebox
            // is added and data-options ends with a trailing comma.
            ExtTxbPsd2 p = new ExtTxbPsd2();
            p.Z_Required = true;
            Assert.Equal("<input type=\"password\" class=\"txb\" />", Render(p));

            p.Z_FieldType = FieldType2.字符;
            p.Z_RequiredTip = "请输入密码";
            Assert.Equal("<input type=\"password\" FieldType2=\"字符\" class=\"easyui-validatebox txb\" data-options=\"required:true,missingMessage:&quot;请输入密码&quot;,invalidMessage:&quot;请输入密码&quot;,\" />", Render(p));

            p.Z_RequiredTip = "";
            // An empty tip falls back to the default message, just as an unset tip does.
            Assert.Contains("data-options=\"required:true,missingMessage:&quot;不可为空&quot;", Render(p));

            p.Z_Required = false;
            // Turning required off removes the validatebox class and data-options but keeps the
            // FieldType2 attribute.
            Assert.Equal("<input type=\"password\" FieldType2=\"字符\" class=\"txb\" />", Render(p));
        }
        #endregion

        #region 多行文本
        [Fact]
        public void TextAreaRendersEncodedValue()
        {
            ExtTextArea2 a = new ExtTextArea2();
            a.Z_FieldID = "memo";
            a.Z_FieldType = FieldType2.备注;
            a.Z_Value = "<b>1 & 2</b>";
            // The value is HTML-encoded as the element's text, and noEasyui="true" marks a
            // textarea that is not required.
            Assert.Equal("<textarea FieldID=\"memo\" name=\"memo\" FieldType2=\"备注\" noEasyui=\"true\">&lt;b&gt;1 &amp; 2&lt;/b&gt;</textarea>", Render(a));
        }

        [Fact]
        public void TextAreaRequiredIsValidatebox()
        {
            ExtTextArea2 a = new ExtTextArea2();
            a.Z_FieldID = "memo";
            a.Z_Required = true;
            a.Z_RequiredTip = "请填写";
            a.Z_readOnly = true;
            a.Z_disabled = true;
            string html = Render(a);

            // Once required, the textarea becomes a validatebox, loses noEasyui, and the required
            // clause sits between width and onChange.
            Assert.Contains("class=\"easyui-validatebox\" isRequired=\"true\" data-options=\"width:150,required:true,missingMessage:&quot;请填写&quot;,invalidMessage:&quot;请填写&quot;,onChange:", html);
            // Read-only and disabled use standard HTML attributes here, not easyui options.
            Assert.Contains("readonly=\"readonly\" disabled=\"disabled\"", html);
            Assert.DoesNotContain("noEasyui", html);
        }
        #endregion

        #region 下拉框
        [Fact]
        public void SelectRendersOneOptionPerItem()
        {
            ExtSelect2 s = new ExtSelect2();
            s.Z_FieldID = "color";
            // Items are split on ';' and written as one option each, in the given order.
            s.Z_Options = "红;绿;蓝";
            string html = Render(s);

            Assert.StartsWith("<select FieldID=\"color\" name=\"color\" class=\"easyui-combobox\" plugin=\"combobox\" data-options=\"editable:false,panelHeight:100,width:150,height:20,onChange:", html);
            Assert.EndsWith("\"><option>红</option><option>绿</option><option>蓝</option></select>", html);

            s.Z_Required = true;
            // On a select the required clause comes before width and carries only a
            // missingMessage.
            Assert.Contains("isRequired=\"true\" data-options=\"editable:false,panelHeight:100,required:true,missingMessage:&quot;不可为空&quot;,width:150", Render(s));
            s.Z_RequiredTip = "请选择颜色";
            Assert.Contains("required:true,missingMessage:&quot;请选择颜色&quot;,width:150", Render(s));
        }

        [Fact]
        public void SelectDisabledWithoutOptions()
        {
            ExtSelect2 s = new ExtSelect2();
            s.Z_disabled = true;
            string html = Render(s);

            // Unlike the text box, a select writes FieldID and name even when they are empty;
            // being disabled adds both a Z_disabled attribute and disabled:true.
            Assert.StartsWith("<select FieldID=\"\" name=\"\" class=\"easyui-combobox\" plugin=\"combobox\" Z_disabled=\"True\" data-options=\"editable:false,panelHeight:100,disabled:true,width:150", html);
            // No Z_Options means no option elements.
            Assert.EndsWith("\"></select>", html);
        }
        #endregion

        #region 复选框、隐藏域、标签
        [Fact]
        public void CheckboxRendersCheckboxInput()
        {
            ExtCheckbox2 c = new ExtCheckbox2();
            c.Z_FieldID = "flag";
            c.Z_FieldType = FieldType2.逻辑;
            c.Z_Checked = true;
            c.Z_NoSave = true;
            c.Z_disabled = true;
            // The checkbox writes Z_disabled in lowercase "true", unlike the select's "True"; a
            // new checkbox writes only its type and noEasyui.
            Assert.Equal("<input type=\"checkbox\" FieldID=\"flag\" name=\"flag\" FieldType2=\"逻辑\" checked=\"checked\" NoSave=\"True\" Z_disabled=\"true\" noEasyui=\"true\" />", Render(c));
            Assert.Equal("<input type=\"checkbox\" noEasyui=\"true\" />", Render(new ExtCheckbox2()));
        }

        [Fact]
        public void HiddenRendersHiddenInputWithValue()
        {
            ExtHidden2 h = new ExtHidden2();
            h.Z_FieldID = "id";
            h.Z_Value = "42";
            Assert.Equal("<input type=\"hidden\" FieldID=\"id\" name=\"id\" value=\"42\" />", Render(h));
        }

        [Fact]
        public void LabelRendersSpanWithValue()
        {
            ExtLabel2 l = new ExtLabel2();
            l.Z_FieldID = "title";
            l.Z_FieldType = FieldType2.字符;
            l.Z_Value = "订单";
            Assert.Equal("<span FieldID=\"title\" FieldType2=\"字符\">订单</span>", Render(l));
            // An unset value shows the text "Label".
            Assert.Equal("<span>Label</span>", Render(new ExtLabel2()));
        }
        #endregion

        #region 附件、图片
        [Fact]
        public void FileRendersButtonWindowAndIframeSharingOneGuid()
        {
            ExtFile f = new ExtFile();
            f.Z_SourceFormID = "F1";
            f.Z_SourceRecNo = "7";
            string html = Render(f);

            // The two capture groups take the GUID on the button and the one on its window; [^>]*
            // lets further iframe attributes, such as the style checked below, pass.
            Match m = Regex.Match(html, "^<span><a class=\"button orange\" fileGuid=\"([0-9a-f-]{36})\" FileType=\"附件\" onclick=\"Page.ShowAttachmentWindow\\(this\\)\" href=\"#\">附件</a>"
                + "<div fileGuid=\"([0-9a-f-]{36})\" class=\"easyui-window\" data-options=\"width:600,height:300,collapsible:false,minimizable:false,closed:true,modal:true,title:&#39;附件上传&#39;\">"
                + "<iframe frameborder=\"0\" width=\"100%\" height=\"99%\" ImageWidth=\"560\" ImageHeight=\"340\" SourceFormID=\"F1\" SourceTableName=\"\" SourceRecNo=\"7\" SourceImageID=\"\" FileType=\"附件\" FileSize=\"4\"[^>]*></iframe></div></span>$");
            Assert.True(m.Success, html);
            // One GUID per render links the button to the window it opens.
            Assert.Equal(m.Groups[1].Value, m.Groups[2].Value);
            Assert.Contains("style=\"margin:auto;\"", html);
        }

        [Fact]
        public void FileImageTypeAndZeroFallbacks()
        {
            ExtFile f = new ExtFile();
            f.Z_FileType = fileType.图片;
            f.Z_Width = 0;
            f.Z_Height = 0;
            f.Z_ImageWidth = 0;
            f.Z_ImageHeight = 0;
            string html = Render(f);

            Assert.Contains("FileType=\"图片\" onclick=\"Page.ShowAttachmentWindow(this)\" href=\"#\">图片</a>", html);
            Assert.Contains("data-options=\"width:600,height:300,", html);
            // With all four sizes zero, the window stays 600 by 300 and the image size falls back
            // to 300 by 180, not to the 560 by 340 default.
            Assert.Contains("ImageWidth=\"300\" ImageHeight=\"180\"", html);
        }

        [Fact]
        public void AttachmentRendersButtonWithSourceAttributes()
        {
            ExtAttachment a = new ExtAttachment();
            a.Z_SourceFormID = "F1";
            a.Z_SourceTableName = "T_Order";
            a.Z_SourceRecNo = "7";
            a.Z_SourceImageID = "img1";
            a.Z_FileType = fileType.图片;
            // The attachment puts all source attributes on the anchor itself, with no GUID, window
            // or anchor text.
            Assert.Equal("<span><a class=\"button orange\" WindowWidth=\"500\" WindowHeight=\"180\" ImageWidth=\"100\" ImageHeight=\"70\" SourceFormID=\"F1\" SourceTableName=\"T_Order\" SourceRecNo=\"7\" SourceImageID=\"img1\" onclick=\"Page.ShowAttachmentWindow(this)\" FileType=\"图片\"></a></span>", Render(a));

            // ToolboxData is read through TypeDescriptor; {0} stands for the tag prefix the
            // designer fills in.
            ToolboxDataAttribute toolbox = (ToolboxDataAttribute)TypeDescriptor.GetAttributes(typeof(ExtAttachment))[typeof(ToolboxDataAttribute)];
            Assert.Equal("<{0}:ExtAttachment runat=server></{0}:ExtAttachment>", toolbox.Data);
        }

        [Fact]
        public void AttachmentZeroSizes()
        {
            ExtAttachment a = new ExtAttachment();
            a.Z_Width = 0;
            a.Z_Height = 0;
            a.Z_ImageWidth = 0;
            a.Z_ImageHeight = 0;
            // Zero window sizes are written as given, while zero image sizes fall back to 100 by
            // 70.
            Assert.Contains("WindowWidth=\"0\" WindowHeight=\"0\" ImageWidth=\"100\" ImageHeight=\"70\"", Render(a));
        }

        [Fact]
        public void ImageRendersHiddenBarAndIframeSharingOneGuid()
        {
            ExtImage i = new ExtImage();
            i.Z_SourceFormID = "F1";
            i.Z_SourceRecNo = "7";
            string html = Render(i);

            // Three groups capture the GUID in the div id, the showMainImage argument and the
            // iframe id.
            Match m = Regex.Match(html, "^<div id=\"div([0-9a-f-]{36})\" FileType=\"多图片\" style=\"display:none;\">"
                + "<a class=\"easyui-linkbutton\" data-options=\"iconCls:&#39;icon-reload&#39;\" onclick=\"Page.showMainImage\\(&#39;([0-9a-f-]{36})&#39;\\)\">显示主表图片</a></div>"
                + "<iframe id=\"iframe([0-9a-f-]{36})\" frameborder=\"0\" ImageWidth=\"370\" ImageHeight=\"300\" SourceFormID=\"F1\" SourceTableName=\"\" SourceRecNo=\"7\" FileType=\"多图片\" FileSize=\"200\"[^>]*></iframe>$");
            Assert.True(m.Success, html);
            Assert.Equal(m.Groups[1].Value, m.Groups[2].Value);
            // All three must be the same GUID so the button can find its own div and iframe.
            Assert.Equal(m.Groups[1].Value, m.Groups[3].Value);
            Assert.Contains("style=\"margin:0px;padding:0px;width:400px;height:400px\"", html);
        }

        [Fact]
        public void ImageZeroFallbacks()
        {
            ExtImage i = new ExtImage();
            i.Z_Width = 0;
            i.Z_Height = 0;
            i.Z_ImageWidth = 0;
            i.Z_ImageHeight = 0;
            string html = Render(i);
            // Zero image sizes fall back to 380 by 330, unlike the 370 by 300 default, while the
            // style keeps 400px by 400px.
            Assert.Contains("ImageWidth=\"380\" ImageHeight=\"330\"", html);
            Assert.Contains("style=\"margin:0px;padding:0px;width:400px;height:400px\"", html);
        }
        #endregion

        #region 设置类
        [Fact]
        public void LookUpObjDefaultsAndExpandableConverter()
        {
            // Only defaults are checked here; lookupName has none and stays null.
            ExtLookUpObj o = new ExtLookUpObj();
            Assert.Equal("*", o.fields);
            Assert.Equal("1=1", o.fixFilters);
            Assert.Equal(20, o.pageSize);
            Assert.True(o.closeOnSelect);
            Assert.Null(o.lookupName);

            TypeConverter converter = TypeDescriptor.GetConverter(o);
            // The ExpandableObjectConverter lets a property grid open the object and list its
            // properties; 18 are expected.
            Assert.IsType<ExpandableObjectConverter>(converter);
            Assert.True(converter.GetPropertiesSupported());
            PropertyDescriptorCollection props = converter.GetProperties(o);
            Assert.Equal(18, props.Count);
            // nofixFilters defaults to the same "1=1" as fixFilters.
            Assert.Equal("1=1", props["nofixFilters"].GetValue(o));
        }

        [Fact]
        public void DataFormDefaultsAndExpandableConverter()
        {
            ExtDataForm d = new ExtDataForm();
            Assert.Equal(dataFormType.field, d.type);
            Assert.Equal("1=1", d.filters);
            Assert.Equal(1024, d.width);
            Assert.Equal(600, d.height);
            Assert.Null(d.formid);

            TypeConverter converter = TypeDescriptor.GetConverter(d);
            Assert.IsType<ExpandableObjectConverter>(converter);
            PropertyDescriptorCollection props = converter.GetProperties(d);
            // The data form exposes 13 properties through its converter, and valueID starts as an
            // empty string, not null.
            Assert.Equal(13, props.Count);
            Assert.Equal("", props["valueID"].GetValue(d));
        }
        #endregion
    }
}
