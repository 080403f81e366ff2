/*
 * Renders a span showing Z_Value, tagged with FieldID and FieldType2 attributes for client script.
 * Render calls RenderContents directly, so the span is the only element. Unlike the input
 * controls, it writes no name attribute.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ExtendControl2
{
    [ToolboxData("<{0}:ExtLabel2 runat=server></{0}:ExtLabel2>"),
    DefaultProperty("Text")]
    public class ExtLabel2 : WebControl
    {
        public FieldType2 fieldtye;
        [DefaultValue(""), Localizable(true), Bindable(true), Category("Appearance")]
        public string Z_Value
        {
            get
            {
                String s = (String)ViewState["Z_Value"];
                // An unset value shows the text Label. An explicitly empty string shows nothing.
                return (s == null) ? "Label" : s;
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
            // Only the FieldID attribute is written; there is no name, since a span's text is not
            // part of a form post.
            if (Z_FieldID.Length > 0)
            {
                output.AddAttribute("FieldID", Z_FieldID);
            }
            // The enum member named 空 leaves out FieldType2.
            if (Z_FieldType.ToString() != "空")
            {
                output.AddAttribute("FieldType2", Z_FieldType.ToString());
            }

            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Span);
            // The text goes between the tags; the attributes queued above are applied to the begin
            // tag.
            output.Write(Z_Value);
            output.RenderEndTag();
        }
        /// <summary>
        /// Skipping base.Render drops the WebControl wrapper, so the span is not nested inside
        /// another span.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
