/*
 * Renders a single textarea element whose attributes carry a field id, a field type, a required
 * flag with its easyui validation options, and save, read-only and disabled flags, with the
 * encoded value as its body. The value, field id and required tip are kept in ViewState; the type
 * and the four flags are plain fields, so they hold only what was set during the current request.
 * Render calls RenderContents alone, so every attribute queued there lands on the textarea itself.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;

//ExtendControl2.ExtTextArea2
namespace ExtendControl2
{
    //依用给定文本生成的服务器控件。
    [ToolboxData("<{0}:ExtTextArea2 runat=server></{0}:ExtTextArea2>")]
    [DefaultProperty("Text")]
    public class ExtTextArea2:WebControl
    {
        /// <summary>
        /// 类型
        /// </summary>
        public FieldType2 fieldtye;

        /// <summary>
        /// 是否必填
        /// </summary>
        public bool required;

        /// <summary>
        /// 不保存
        /// </summary>
        public bool save;


        /// <summary>
        /// 控制是否只读：必输字段
        /// </summary>
        public bool ZreadOnly;

        /// <summary>
        /// 控制是否禁用：必输字段
        /// </summary>
        public bool Zdisabled;

           //获取或设置显示元素的文本内容。
            [Localizable(true)]
            [DefaultValue("")]
            [Bindable(true)]
            [Category("Appearance")]
            public string Z_Value
            {
                get
                {
                    // A missing ViewState entry comes back as null and is turned into an empty
                    // string, so callers can read Length without a null check.
                    String s =(String)ViewState["Z_Value"];
                    return   ((s==null)?"":s);
                }
                set
                {
                    ViewState["Z_Value"]   =   value;
                }
            }

            //组件唯一标识符（FieldID）
            [Browsable(true)]
            public string Z_FieldID
            {
                get
                {
                    String s = (String)ViewState["FieldID"];
                    return ((s == null) ? "" : s);
                }
                set { ViewState["FieldID"] = value; }
            }


            // 类型
            [Browsable(true)]
            [Category("扩展属性")]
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


            //是否必填
            [Browsable(true)]
            [Category("扩展属性")]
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

            //必填项空提示语
            [Browsable(true)]
            public string Z_RequiredTip
            {
                get
                {
                    String s = (String)ViewState["RequiredTip"];
                    return ((s == null) ? "" : s);
                }
                set { ViewState["RequiredTip"] = value; }
            }

            //不保存 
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


            //控制是否只读：必输字段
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

            //控制是否禁用：必输字段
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
                   if (Z_FieldID.Length > 0)
                   {
                       // The same id is written as both FieldID and name, so a posted form reports
                       // the value under the field id; with an empty id neither attribute is
                       // written.
                       output.AddAttribute("FieldID", Z_FieldID);
                       output.AddAttribute("name", Z_FieldID);
                   }
                   // The first member 空 is the field's default value, so an unset type writes no
                   // FieldType2 attribute.
                   if (Z_FieldType.ToString() != "空")
                   {
                       output.AddAttribute("FieldType2", Z_FieldType.ToString());
                   }
                   if (Z_Required == true)
                   {
                       output.AddAttribute("class", "easyui-validatebox");
                       output.AddAttribute("isRequired", "true");


                       // The tip falls back to this text unless Z_RequiredTip is non-empty, and
                       // one tip serves as both the missing and the invalid message.
                       string tip = "不可为空";
                       if (Z_RequiredTip.Length > 0)
                       {
                           tip = Z_RequiredTip;
                       }
                       // For id A1 with no tip this yields width:150, required:true, both messages
                       // set to 不可为空, and an onChange handler that, where a client-side Page
                       // object exists, calls Page.FormulaBack and then Page.Formula with 'A1' and
                       // the new and old values, each call only if that function is defined.
                       output.AddAttribute("data-options", "width:150,required:true,missingMessage:\"" + tip + "\",invalidMessage:\"" + tip + "\",onChange:function(newValue, oldValue){ if(typeof(Page)!='undefined'){ if(Page.FormulaBack){ Page.FormulaBack('"+Z_FieldID+"',newValue, oldValue); } if(Page.Formula){ Page.Formula('"+Z_FieldID+"',newValue, oldValue);} } }");



                   }
                   else
                   {
                       // A textarea that is not required carries noEasyui="true" instead of the
                       // validatebox class and options.
                       output.AddAttribute("noEasyui", "true");
                   }

                   if (Z_NoSave == true)
                   {
                       // Reached only when the flag is set, so the attribute value is always the
                       // bool's text form "True".
                       output.AddAttribute("NoSave", Z_NoSave.ToString());
                   }

                   if (Z_readOnly == true)
                   {
                       output.AddAttribute("readonly", "readonly");
                   }

                   if (Z_disabled == true)
                   {
                       output.AddAttribute("disabled", "disabled");
                   }

               

                   // The control's own attributes such as id and style are queued with the ones
                   // above, and all of them are emitted by the next begin tag.
                   AddAttributesToRender(output);
                   output.RenderBeginTag(HtmlTextWriterTag.Textarea);
                   // The value is HTML-encoded, so markup stored in Z_Value shows as text in the
                   // textarea.
                   output.WriteEncodedText(Z_Value);
                   output.RenderEndTag();

                 
             

        }

        protected override void Render(HtmlTextWriter writer)
        {
            // Calling RenderContents directly skips the begin and end tags WebControl would
            // otherwise wrap around the contents.
            RenderContents(writer);
        }

       

    }
  

    /// <summary>
    /// The enum's member names are what RenderContents writes into the FieldType2 attribute through
    /// ToString.
    /// </summary>
    public enum FieldType2 {空, 字符, 整数,数值,逻辑,日期, 时间,备注 }
    public enum dataFormType {field, table}
    public enum fileType { 附件, 图片}

   
}
