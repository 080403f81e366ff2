/*
 * Renders a select element marked as an EasyUI combobox. Its data-options text is built from the
 * control's flags, with a fixed width, the txbHeight height and an onChange script that forwards
 * the field id and both values to Page.FormulaBack and Page.Formula when those exist. Field id,
 * options and required tip live in ViewState and survive postbacks, while field type, no-save,
 * disabled and required are plain public fields that view state does not keep. Render skips the
 * WebControl wrapper tag, so the select is the only element written.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ExtendControl2
{
    /// <summary>
    /// 下拉框
    /// </summary>
    [DefaultProperty("Text")]
    [ToolboxData("<{0}:ExtSelect2 runat=server></{0}:ExtSelect2>")]
    public class ExtSelect2 : System.Web.UI.WebControls.WebControl
    {

        /// <summary>
        /// Kept as a string because it is concatenated straight into data-options as the height.
        /// </summary>
        private string txbHeight="20";
        public FieldType2 fieldtye;
        public bool save;
        public bool Zdisabled;
        public bool required;

        [Browsable(true)]
        public string Z_FieldID
        {
            get
            {
                // ViewState yields null for a key never set; returning "" lets RenderContents use
                // the value without null checks.
                string s = (string)ViewState["FieldID"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["FieldID"] = value;
            }
        }
        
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

        public string Z_Options
        {
            get
            {
                string s = (string)ViewState["Options"];
                return ((s == null) ? "" : s);
            }
            set
            {
                ViewState["Options"] = value;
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
        protected override void RenderContents(HtmlTextWriter output)
        {
            // Unlike ExtTextBox2, FieldID and name are written even when the id is empty.
            output.AddAttribute("FieldID", Z_FieldID);
            output.AddAttribute("name", Z_FieldID);
            output.AddAttribute("class", "easyui-combobox");
            output.AddAttribute("plugin", "combobox");
            // This first entry carries no comma and every later piece starts with one, so the list
            // never begins or ends with a stray comma.
            string optionparam = "editable:false,panelHeight:100";
            if (Z_FieldType.ToString() != "空")
            {
                output.AddAttribute("FieldType2", Z_FieldType.ToString());
            }
            if (Z_NoSave)
            {
                output.AddAttribute("NoSave", Z_NoSave.ToString());
            }
            if (Z_disabled)
            {
                optionparam += ",disabled:true";
                output.AddAttribute("Z_disabled", Z_disabled.ToString());
            }
            if (Z_Required)
            {
                // The tip, or the fallback text when the tip is empty, is placed between double
                // quotes exactly as given.
                optionparam += ",required:true,missingMessage:\"" + (Z_RequiredTip.Length > 0 ? Z_RequiredTip : "不可为空") + "\"";
                output.AddAttribute("isRequired", "true");
            }
            // Example: id "Qty", disabled and not required, gives
            // "editable:false,panelHeight:100,disabled:true,width:150,height:20,onChange:...",
            // with 'Qty' passed as the first argument of each Page call.
            optionparam += ",width:150,height:" + txbHeight + ",onChange:function(newValue, oldValue){ if(typeof(Page)!='undefined'){ if(Page.FormulaBack){ Page.FormulaBack('" + Z_FieldID + "',newValue, oldValue); } if(Page.Formula){ Page.Formula('" + Z_FieldID + "',newValue, oldValue);} } }";
            output.AddAttribute("data-options", optionparam);
            // Must run before RenderBeginTag, because HtmlTextWriter applies queued attributes to
            // the next tag it opens. This call adds the control's own id, style and other
            // WebControl attributes to the select.
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Select);
            StringBuilder sb = new StringBuilder();
            if (Z_Options != null && Z_Options.Length > 0)
            {
                // Each piece becomes option text, written verbatim with no value attribute; "a;b;"
                // yields a trailing empty option.
                string[] options = Z_Options.Split(';');
                for (int i = 0; i < options.Length; i++)
                {
                    sb.Append("<option>" + options[i] + "</option>");
                }
            }
            output.Write(sb.ToString());
            output.RenderEndTag();
        }
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
