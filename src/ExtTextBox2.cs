/*
 * Renders a single text input and picks its EasyUI plugin class, plugin attribute and data-options
 * from the name of Z_FieldType. An empty or "空" name gives a plain textbox, "整数" and "数值" a
 * numberbox, "日期" a datebox, "时间" a datetimebox, "备注" a multiline textbox, and any other name a
 * textbox. If the inline style hides the input with display:none, none of these plugin attributes
 * are written; only type, id, value, no-save and the base WebControl attributes remain. Read-only
 * and disabled both map to the same readonly option and txbreadonly class, and no disabled
 * attribute is written.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ExtendControl2
{
    /// <summary>
    /// 文本框
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:ExtTextBox2 runat=server></{0}:ExtTextBox2>")]
    public class ExtTextBox2 : System.Web.UI.WebControls.WebControl
    {
        /// <summary>
        /// Concatenated into data-options as the height of every type except "备注", which uses 50.
        /// </summary>
        private string txbHeight="20";

        [
        Bindable(true),
        Category("Appearance"),
        DefaultValue(""),
        Localizable(true)
        ]
        public string Z_Value
        {
            get
            {
                // Stored under the ViewState key "Text", not "Z_Value"; the getter turns a missing
                // entry into an empty string.
                String s = (String)ViewState["Text"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["Text"] = value;
            }
        }


        [Browsable(true)]
        public string Z_FieldID
        {
            get
            {
                string s = (string)ViewState["FieldID"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["FieldID"] = value;
            }
        }
        public FieldType2 fieldtye;
        [Browsable(true), Category("扩展属性")]
        public FieldType2 Z_FieldType
        {
            get
            {
                return fieldtye;
            }
            set
            {
                fieldtye = value;
            }
        }

        public bool required;
        [Browsable(true), Category("扩展属性")]
        public bool Z_Required
        {
            get
            {
                return required;

            }
            set
            {
                required = value;
            }
        }
        [Browsable(true)]
        public string Z_RequiredTip
        {
            get
            {
                string s = (string)ViewState["RequiredTip"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["RequiredTip"] = value;
            }
        }
        public bool save;
        [Browsable(true)]
        public bool Z_NoSave
        {
            get
            {
                return save;
            }
            set
            {
                save = value;
            }
        }



        /// <summary>
        /// A string inserted verbatim as precision; the code applies it only when the type name is
        /// "数值", so "整数" ignores it.
        /// </summary>
        [Browsable(true), Description("小数位数，仅当Z_FieldType='数字'时有效")]
        public string Z_decimalDigits
        {
            get
            {
                string s = (string)ViewState["decimalDigits"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["decimalDigits"] = value;
            }
        }

        public bool ZreadOnly;
        [Browsable(true)]
        public bool Z_readOnly
        {
            get
            {
                return ZreadOnly;
            }
            set
            {
                ZreadOnly = value;
            }
        }

        /// <summary>
        /// Has the same rendering effect as Z_readOnly: both add readonly:true and the txbreadonly
        /// class, and neither writes an HTML disabled attribute.
        /// </summary>
        public bool Zdisabled;
        [Browsable(true)]
        public bool Z_disabled
        {
            get
            {
                return Zdisabled;
            }
            set
            {
                Zdisabled = value;
            }
        }
        protected override void RenderContents(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Type, "text");
            // An empty id leaves the input with neither FieldID nor name, so a browser would not
            // submit it as a form field.
            if (Z_FieldID.Length>0)
            {
                output.AddAttribute("FieldID", Z_FieldID);
                output.AddAttribute("name", Z_FieldID);
            }
            // Normalises the inline style before searching: it is trimmed, stripped of spaces and
            // lower-cased. Example: "width:80px; DISPLAY : none" becomes "width:80px;display:none"
            // and matches. With no style, Style.Value is null and pos is -1, so the plugin
            // attributes are written. A CssClass that hides the input is not seen by this check.
            int pos = Style.Value == null ? -1 : Style.Value.Trim().Replace(" ", "").ToLower().IndexOf("display:none");
            if (pos == -1)//style=“display:none”时不要打自定义属性
            {
                
                // Both an empty name and "空" take the plain textbox path, which writes no
                // FieldType2 attribute.
                if (Z_FieldType.ToString() == "空" || Z_FieldType.ToString() == "")
                {//文本框
                    string clz = "easyui-textbox";
                    output.AddAttribute("plugin", "textbox");
                    StringBuilder sb = new StringBuilder();
                    // In this path the required option gets no missingMessage, so Z_RequiredTip is
                    // not used; when readonly is present it comes before required.
                    if (Z_Required)
                    {
                        output.AddAttribute("isRequired", "true");
                        if (Z_readOnly || Z_disabled)
                        {
                            sb.Append("readonly:true,required:true,");
                            clz += " txbreadonly";
                        }
                        else
                        {
                            sb.Append("required:true,");
                        }
                    }
                    else
                    {
                        if (Z_readOnly || Z_disabled)
                        {
                            sb.Append("readonly:true,");
                            clz += " txbreadonly";
                        }
                    }
                    // Every earlier piece already ends with a comma and this one ends without one,
                    // so no trimming is needed. Example: required and read-only gives
                    // "readonly:true,required:true,width:150,height:20,onChange:..." with class
                    // "easyui-textbox txbreadonly".
                    sb.Append("width:150,height:" + txbHeight + ",onChange:function(newValue, oldValue){ if(typeof(Page)!='undefined'){ if(Page.FormulaBack){ Page.FormulaBack('" + Z_FieldID + "',newValue, oldValue); } if(Page.Formula){ Page.Formula('" + Z_FieldID + "',newValue, oldValue);} } }");
                    output.AddAttribute("class", clz);
                    output.AddAttribute("data-options", sb.ToString());
                }
                else
                {//根据类型处理
                    // Here every piece ends with a comma, and the last comma is cut off after all
                    // pieces are added.
                    string clz = "";
                    string optionParam = "";
                    output.AddAttribute("FieldType2", Z_FieldType.ToString());

                    // Both numeric names get a numberbox. Only "数值" adds precision, taken from
                    // Z_decimalDigits, or 2 when that is empty. Example: digits "3" gives
                    // "precision:3,".
                    if (Z_FieldType.ToString() == "整数" || Z_FieldType.ToString() == "数值")
                    {
                         output.AddAttribute("plugin", "numberbox");
                        clz = "easyui-numberbox";
                        if (Z_FieldType.ToString() == "数值")
                        {
                            if (Z_decimalDigits.Length > 0)
                            {
                                optionParam = optionParam + "precision:" + Z_decimalDigits + ",";
                            }
                            else
                            {
                                optionParam += "precision:2,";
                            }
                        }
                        if (Z_readOnly || Z_disabled)
                        {
                            clz += " txbreadonly";
                            optionParam += "readonly:true,";
                        }
                    }
                    else
                    {
                        if (Z_FieldType.ToString() == "日期")
                        {
                            output.AddAttribute("plugin", "datebox");
                            clz = "easyui-datebox";
                            if (Z_readOnly || Z_disabled)
                            {
                                clz += " txbreadonly";
                                optionParam += "readonly:true,";
                            }
                        }
                        else
                        {
                            if (Z_FieldType.ToString() == "时间")
                            {
                                output.AddAttribute("plugin", "datetimebox");
                                clz = "easyui-datetimebox";
                                if (Z_readOnly || Z_disabled)
                                {
                                    clz += " txbreadonly";
                                    optionParam += "readonly:true,";
                                }
                            }
                            else
                            {
                                // The memo type is a multiline textbox 50 high; the height is written
                                // with the width below.
                                if (Z_FieldType.ToString() == "备注")
                                {
                                    output.AddAttribute("plugin", "textbox");
                                    clz = "easyui-textbox";
                                    optionParam += "multiline:true,";
                                    if (Z_readOnly || Z_disabled)
                                    {
                                        clz += " txbreadonly";
                                        optionParam += "readonly:true,";
                                    }
                                }
                                else
                                {
                                    output.AddAttribute("plugin", "textbox");
                                    clz = "easyui-textbox";
                                    if (Z_readOnly || Z_disabled)
                                    {
                                        clz += " txbreadonly";
                                        optionParam += "readonly:true,";
                                    }
                                }
                            }
                        }
                    }
                    // Width, height and onChange are always appended, and the required options
                    // follow them, so the order differs from the plain textbox path.
                    optionParam += "width:150,height:" + (Z_FieldType.ToString() == "备注" ? "50" : txbHeight) + ",onChange:function(newValue, oldValue){ if(typeof(Page)!='undefined'){ if(Page.FormulaBack){ Page.FormulaBack('" + Z_FieldID + "',newValue, oldValue); } if(Page.Formula){ Page.Formula('" + Z_FieldID + "',newValue, oldValue);} } },";
                    if (Z_Required)
                    {
                        optionParam += "required:true,";
                        if (Z_RequiredTip.Length > 0)
                        {
                            // The tip, or the fallback when it is empty, is used for both the
                            // missing and the invalid message.
                            optionParam += "missingMessage:\"" + Z_RequiredTip + "\",invalidMessage:\"" + Z_RequiredTip + "\",";
                        }
                        else
                        {
                            optionParam += "missingMessage:\"不可为空\",invalidMessage:\"不可为空\",";
                        }
                        output.AddAttribute("isRequired", "true");
                    }
                    // The string is never empty at this point because the width piece was always
                    // appended; this removes the trailing comma. Example: "数值" with no digits,
                    // neither read-only nor required, ends as
                    // "precision:2,width:150,height:20,onChange:...}" with no final comma.
                    if(optionParam.Length > 0)
                    {
                        optionParam = optionParam.Remove(optionParam.Length - 1, 1);
                    }
                    output.AddAttribute("class", clz);
                    output.AddAttribute("data-options", optionParam);
                }
            }
            // Value and NoSave are written even when the input is hidden by display:none.
            if (Z_Value.Length > 0)
            {
                output.AddAttribute(HtmlTextWriterAttribute.Value, Z_Value);
            }
            if (Z_NoSave)
            {
                output.AddAttribute("NoSave", Z_NoSave.ToString());
            }
            // Adds the control's own id, style and other WebControl attributes; it has to come
            // before RenderBeginTag so they land on the input.
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
        }
        /// <summary>
        /// Calls RenderContents directly, so no WebControl wrapper tag surrounds the input.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
