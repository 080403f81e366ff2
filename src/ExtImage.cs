/*
 * Renders a multi-image area as two sibling elements that share one per-render GUID. The first is
 * a hidden div with id "div"+GUID. It holds a link button that calls Page.showMainImage with that
 * GUID. The second is an iframe with id "iframe"+GUID, sized in pixels and carrying thumbnail
 * size, source identifiers, file type and maximum file size as custom attributes. The shared
 * suffix lets client script locate both elements of one control. Render calls RenderContents
 * directly, so no wrapper tag is written. Source identifiers persist in ViewState; sizes, file
 * type and file size are plain fields.
 */
namespace ExtendControl2
{
    using System;
    using System.ComponentModel;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    [DefaultProperty("Z_FileType"),
    ToolboxData("<{0}:ExtImage runat=server></{0}:ExtImage>")]
    public class ExtImage : WebControl
    {
        [Category("扩展属性")]
        [DefaultValue("附件")]
        [Browsable(true)]
        string fileType = "多图片";
        public string Z_FileType
        {
            get
            {
                return fileType;
            }
            set
            {
                fileType = value;
            }
        }

        [Browsable(true)]
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Localizable(true)]
        public string Z_SourceFormID
        {
            get
            {
                String s = (String)ViewState["SourceFormID"];
                return ((s == null) ? String.Empty : s);
            }

            set
            {
                ViewState["SourceFormID"] = value;
            }
        }

        [Category("扩展属性")]
        [Browsable(true)]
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

        [Category("扩展属性")]
        [Browsable(true)]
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
        /// <summary>
        /// The field defaults of 400 match the zero fallbacks in RenderContents, so zero and unset
        /// render alike.
        /// </summary>
        int width = 400;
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
        int height = 400;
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
        /// <summary>
        /// Unset thumbnails use 370 and 300, but an explicit zero falls back to 380 and 330 in
        /// RenderContents.
        /// </summary>
        int imageWidth = 370;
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
        int imageHeight = 300;
        [Category("扩展属性")]
        [Browsable(true)]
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
        /// <summary>
        /// The default is 200, emitted as FileSize="200".
        /// </summary>
        int fileSize = 200;
        [DefaultValue("200")]
        [Category("扩展属性")]
        [Browsable(true)]
        public int Z_FileSize
        {
            get
            {
                return fileSize;
            }
            set
            {
                fileSize = value;
            }
        }
        protected override void RenderContents(HtmlTextWriter output)
        {
            string fileGuid = Guid.NewGuid().ToString();
            output.AddAttribute("id", "div" + fileGuid);
            // The div always gets 多图片, whatever Z_FileType holds. Only the iframe reflects
            // Z_FileType.
            output.AddAttribute("FileType", "多图片");
            output.AddAttribute("style", "display:none;");
            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Div);


            output.AddAttribute("class", "easyui-linkbutton");
            output.AddAttribute("data-options", "iconCls:'icon-reload'");
            // The GUID is placed inside single quotes, so for a GUID g the handler is
            // Page.showMainImage('g').
            output.AddAttribute("onclick", "Page.showMainImage('" + fileGuid + "')");
            output.RenderBeginTag(HtmlTextWriterTag.A);
            output.Write("显示主表图片");
            output.RenderEndTag();

            // Closes the div before the iframe starts, so the iframe is a sibling of the div, not
            // a child.
            output.RenderEndTag();

            output.AddAttribute("id", "iframe" + fileGuid);
            output.AddAttribute("frameborder", "0");
            // Zero width or height falls back to 400. With defaults the style reads
            // width:400px;height:400px.
            int w = Z_Width == 0 ? 400 : Z_Width;
            int h = Z_Height == 0 ? 400 : Z_Height;
            int wi = Z_ImageWidth == 0 ? 380 : Z_ImageWidth;
            int hi = Z_ImageHeight == 0 ? 330 : Z_ImageHeight;
            output.AddAttribute("ImageWidth", wi.ToString());
            output.AddAttribute("ImageHeight", hi.ToString());
            output.AddAttribute("style", "margin:0px;padding:0px;width:" + w + "px;height:" + h + "px");

            output.AddAttribute("SourceFormID", Z_SourceFormID);
            output.AddAttribute("SourceTableName", Z_SourceTableName);
            output.AddAttribute("SourceRecNo", Z_SourceRecNo);
            output.AddAttribute("FileType", Z_FileType);
            output.AddAttribute("FileSize", Z_FileSize.ToString());

            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Iframe);
            output.RenderEndTag();
        }
        /// <summary>
        /// Skipping base.Render drops the WebControl wrapper tag around the div and iframe.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }

    }
}
