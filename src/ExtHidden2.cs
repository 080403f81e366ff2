/*
 * Renders one hidden input that carries a field's value, field ID and field type for posting and
 * for client script. Render calls RenderContents directly, so no wrapper tag surrounds it. The
 * value and field ID persist in ViewState; the field type is a public field held per request.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ExtendControl2
{
    [ToolboxData("<{0}:ExtHidden2 runat=server></{0}:ExtHidden2>"),DefaultProperty("Text")]
    public class ExtHidden2 : WebControl
    {
        /// <summary>
        /// Public backing field for Z_FieldType; code can also write it directly.
        /// </summary>
        public FieldType2 fieldtye;
        [DefaultValue(""), Localizable(true), Bindable(true), Category("Appearance")]
        public string Z_Value
        {
            get
            {
                String s = (String)ViewState["Z_Value"];
                return (s == null) ? "" : s;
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
                String s = (String)ViewState["FieldID"];
                return (s == null) ? "" : s;
            }

            set
            {
                ViewState["FieldID"] = value;
            }
        }
        [Category("扩展属性")]
        [Browsable(true)]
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
        protected override void RenderContents(HtmlTextWriter output)
        {
            output.AddAttribute(HtmlTextWriterAttribute.Type, "hidden");
            // Without a field ID the input has no name, so its value is not posted with the form.
            if (Z_FieldID.Length > 0)
            {
                output.AddAttribute("FieldID", Z_FieldID);
                output.AddAttribute("name", Z_FieldID);
            }
            // The enum member named 空 suppresses FieldType2, as in the other field controls.
            if (Z_FieldType.ToString() != "空")
            {
                output.AddAttribute("FieldType2", Z_FieldType.ToString());
            }

            // An empty value omits the value attribute entirely rather than writing value="".
            if (Z_Value.Length > 0)
            {
                output.AddAttribute(HtmlTextWriterAttribute.Value, Z_Value);
            }

            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();

        }
        /// <summary>
        /// Skipping base.Render drops the WebControl wrapper, leaving the input as the only output.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
