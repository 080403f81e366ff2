/*
 * Renders one empty anchor styled as an orange button. Its custom attributes carry the attachment
 * settings to the client: window size, thumbnail size, source form, table, record and image
 * identifiers, and file type. Clicking it calls Page.ShowAttachmentWindow with the anchor element
 * itself. The four source identifiers live in ViewState, so they survive postbacks. The sizes and
 * file type are plain fields that hold only what markup or code sets during the current request.
 * Render is not overridden, so the anchor sits inside the outer tag that WebControl writes around
 * RenderContents.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ExtendControl2
{
    [DefaultProperty("Z_FileType")]
    [ToolboxData("<{0}:ExtAttachment runat=server></{0}:ExtAttachment>")]
    public class ExtAttachment : WebControl
    {
        /// <summary>
        /// Window size is emitted as-is by RenderContents, with no fallback for zero, unlike the
        /// thumbnail sizes below.
        /// </summary>
        private int width = 500;
        private int height = 180;
        /// <summary>
        /// Thumbnail size. RenderContents replaces a zero with 100 or 70 but passes negative values
        /// through unchanged.
        /// </summary>
        private int imageWidth = 100;
        private int imageHeight = 70;
        #region 属性
        [Bindable(true)]
        [Category("扩展属性")]
        [DefaultValue("附件"), Localizable(true)]
        [Browsable(true)]
        private fileType ftype;
        /// <summary>
        /// Emitted as the FileType attribute, using the enum member's name.
        /// </summary>
        public fileType Z_FileType
        {
            get
            {
                return ftype;
            }
            set
            {
                ftype = value;
            }
        }
        
        [Browsable(true)]
        [Category("扩展属性")]
        public string Z_SourceFormID
        {
            get
            {
                // A missing key reads as an empty string, so the SourceFormID attribute is still
                // written, just with an empty value.
                String s = (String)ViewState["SourceFormID"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["SourceFormID"] = value;
            }
        }

        [Browsable(true)]
        [Category("扩展属性")]
        public string Z_SourceTableName
        {
            get
            {
                String s = (String)ViewState["SourceTableName"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["SourceTableName"] = value;
            }
        }

        [Browsable(true)]
        [Category("扩展属性")]
        public string Z_SourceRecNo
        {
            get
            {
                String s = (String)ViewState["SourceRecNo"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["SourceRecNo"] = value;
            }
        }

        [Category("扩展属性")]
        [Browsable(true)]
        public string Z_SourceImageID
        {
            get
            {
                String s = (String)ViewState["SourceImageID"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["SourceImageID"] = value;
            }
        }
        [Category("扩展属性")]
        [Browsable(true)]
        public int Z_Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        [Category("扩展属性")]
        [Browsable(true)]
        public int Z_Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
        [Category("扩展属性")]
        [Browsable(true)]
        public int Z_ImageWidth
        {
            get
            {
                return imageWidth;
            }
            set
            {
                imageWidth = value;
            }
        }
        [Browsable(true)]
        [Category("扩展属性")]
        public int Z_ImageHeight
        {
            get
            {
                return imageHeight;
            }
            set
            {
                imageHeight = value;
            }
        }
        #endregion
        #region 控件呈现扩展处理
        /// <summary>
        /// Each AddAttribute call queues an attribute for the next RenderBeginTag, so all of them
        /// must come before the anchor's begin tag. The tag is then opened and closed at once, with
        /// no text inside.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter output)
        {
            output.AddAttribute("class", "button orange");
            // Both window sizes come straight from the fields, so Z_Width 0 is written as
            // WindowWidth="0".
            output.AddAttribute("WindowWidth", width.ToString());//制定父窗体的宽高
            output.AddAttribute("WindowHeight", height.ToString());
            // Zero means unset: Z_ImageWidth 0 emits ImageWidth="100", and 250 emits "250".
            int wi = Z_ImageWidth == 0 ? 100 : Z_ImageWidth;
            int hi = Z_ImageHeight == 0 ? 70 : Z_ImageHeight;
            output.AddAttribute("ImageWidth", wi.ToString());
            output.AddAttribute("ImageHeight", hi.ToString());
            // Empty identifiers still produce attributes with empty values, so the client always
            // finds all four names.
            output.AddAttribute("SourceFormID", Z_SourceFormID);
            output.AddAttribute("SourceTableName", Z_SourceTableName);
            output.AddAttribute("SourceRecNo", Z_SourceRecNo);
            output.AddAttribute("SourceImageID", Z_SourceImageID);
            output.AddAttribute("onclick", "Page.ShowAttachmentWindow(this)");
            // Concatenating with "" turns the enum into its member name. A value outside the
            // enum's members comes out as a number instead.
            output.AddAttribute("FileType", Z_FileType + "");

            // Adds the control's own id, CssClass, style and expando attributes to the same
            // anchor, after the custom ones above.
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.A);
            output.RenderEndTag();
        }
        #endregion
    }
}
