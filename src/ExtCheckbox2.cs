/*
 * Renders one checkbox input whose custom attributes (FieldID, FieldType2, NoSave, Z_disabled,
 * noEasyui) describe the bound field to client script. Render is overridden to call RenderContents
 * directly, so no outer span is written and the input itself carries the control's id and styles.
 * Only the field ID and Text go through ViewState. The field type and the three flags are public
 * fields that hold their values for the current request only.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ExtendControl2
{
    [ToolboxData("<{0}:ExtCheckbox2 runat=server></{0}:ExtCheckbox2>"),
    DefaultProperty("Text")]
    public class ExtCheckbox2 : WebControl
    {
        /// <summary>
        /// Public backing fields for the properties below; code can also write them directly.
        /// </summary>
        public FieldType2 fieldtye;
        public bool check;
        public bool save;
        public bool Zdisabled;
        [DefaultValue(""), Localizable(true), Bindable(true), Category("Appearance")]
        public string Text
        {
            get
            {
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
         [Category("扩展属性")]
         [Browsable(true)]
        public bool Z_Checked
        {
            get
            {
                return check;
            }
            set
            {
                check = value;
            }
        }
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
            output.AddAttribute(HtmlTextWriterAttribute.Type, "checkbox");
            // With no field ID, the input gets neither FieldID nor name, so a browser will not
            // post its value with the form.
            if (Z_FieldID.Length > 0)
            {
                output.AddAttribute("FieldID", Z_FieldID);
                output.AddAttribute("name", Z_FieldID);
            }
            // An enum value whose member name is 空 leaves the FieldType2 attribute out. Any other
            // member is written by name.
            if (Z_FieldType.ToString() != "空")
            {
                output.AddAttribute("FieldType2", Z_FieldType.ToString());
            }
            // Only true writes checked="checked"; false writes nothing, so the box renders
            // unticked.
            if (Z_Checked)
            {
                output.AddAttribute("checked", "checked");
            }
            if (Z_NoSave)
            {
                // bool.ToString yields "True", so a set flag appears as NoSave="True". False omits
                // the attribute entirely.
                output.AddAttribute("NoSave", Z_NoSave.ToString());
            }
            if (Z_disabled)
            {
                // This is a custom attribute, not the HTML disabled attribute, so the browser
                // itself still lets the box be clicked and posted.
                output.AddAttribute("Z_disabled", "true");
            }
            // Written on every checkbox, whatever the other settings are.
            output.AddAttribute("noEasyui", "true");
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Input);
            output.RenderEndTag();

        }
        /// <summary>
        /// Skipping base.Render drops the WebControl wrapper tag, leaving the input as the only
        /// output.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
