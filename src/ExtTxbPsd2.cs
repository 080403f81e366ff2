/*
 * Renders a single password input with class "txb". It switches to "easyui-validatebox txb" with
 * required options only when the type name is not "空" and Z_Required is set. Read-only and
 * disabled become real HTML attributes here, not data-options, and the stored value is written
 * into the value attribute of the markup. Render writes only this input, with no wrapper tag.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ExtendControl2
{
    /// <summary>
    /// 文本框
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:ExtTxbPsd2 runat=server></{0}:ExtTxbPsd2>")]
    public class ExtTxbPsd2 : System.Web.UI.WebControls.WebControl
    {
        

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
                // Uses the ViewState key "Z_Value", whereas ExtTextBox2 keeps its value under
                // "Text".
                String s = (String)ViewState["Z_Value"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["Z_Value"] = value;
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
        [Browsable(true),Category("扩展属性")]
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

        /// <summary>
        /// Z_Required, Z_NoSave, Z_readOnly, Z_disabled and Z_FieldType use plain public fields,
        /// not ViewState, so view state does not carry them across postbacks.
        /// </summary>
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
            output.AddAttribute(HtmlTextWriterAttribute.Type, "password");
            if (Z_FieldID.Length>0)
            {
                output.AddAttribute("FieldID", Z_FieldID);
                output.AddAttribute("name", Z_FieldID);
            }
            // When the type name is "空", Z_Required is ignored and no FieldType2 attribute or
            // validation options are written.
            if (Z_FieldType.ToString() != "空")
            {
                output.AddAttribute("FieldType2", Z_FieldType.ToString());
                if(Z_Required)
                {
                    output.AddAttribute("class", "easyui-validatebox txb");
                    if (Z_RequiredTip.Length > 0)
                    {
                        // The tip fills both messages between double quotes, and the options
                        // string keeps the trailing comma written here.
                        output.AddAttribute("data-options", "required:true,missingMessage:\"" + Z_RequiredTip + "\",invalidMessage:\"" + Z_RequiredTip + "\",");
                    }
                    else
                    {
                        output.AddAttribute("data-options", "required:true,missingMessage:\"不可为空\",invalidMessage:\"不可为空\",");
                    }
                    
                }
                else
                {
                    output.AddAttribute("class", "txb");
                }
            }
            else
            {
               output.AddAttribute("class","txb");
            }
            // Only a non-empty value is written, and when there is one the password text appears
            // in the page source.
            if (Z_Value.Length > 0)
            {
               output.AddAttribute(HtmlTextWriterAttribute.Value, Z_Value);
            }
            if (Z_NoSave)
            {
                output.AddAttribute("NoSave", Z_NoSave.ToString());
            }
            // True renders as "True", but in HTML only the presence of readonly or disabled
            // matters. Browsers do not submit a disabled input with the form, while a read-only
            // one is still submitted.
            if (Z_readOnly)
            {
                output.AddAttribute("readonly", Z_readOnly.ToString());
            }
            if (Z_disabled)
            {
                output.AddAttribute("disabled", Z_disabled.ToString());
            }
            // Queued before RenderBeginTag so the control's id, style and other WebControl
            // attributes land on the input.
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();
        }
        /// <summary>
        /// Skips the WebControl begin and end tags by calling RenderContents alone.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
