/*
 * Renders an upload launcher in three parts. The first is an orange-button anchor labelled 附件 or
 * 图片 by file type. The second is a hidden modal easyui-window div sized from Z_Width and Z_Height.
 * Inside that window is an iframe whose custom attributes carry thumbnail size, source
 * identifiers, file type and maximum file size. A fresh GUID is written as fileGuid on both the
 * anchor and the window, pairing them on the page, and it changes on every render. Source
 * identifiers persist in ViewState. Sizes, file type and file size are plain fields.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;

namespace ExtendControl2
{ 
    [DefaultProperty("Z_FileType"),
    ToolboxData("<{0}:ExtFile runat=server></{0}:ExtFile>")]
    public class ExtFile : WebControl
    {
        [Browsable(true)]
        [Category("扩展属性")]
        [DefaultValue("附件"), Localizable(true),Bindable(true)]
        private fileType ftype;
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
        /// <summary>
        /// Window defaults are used when unset. An explicit zero is replaced by 600 or 300 in
        /// RenderContents.
        /// </summary>
        int width = 600;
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
        int height = 300;
        [Browsable(true)]
        [Category("扩展属性")]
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
        /// Unset thumbnails use 560 and 340, but an explicit zero falls back to 300 and 180
        /// instead. So zero and unset give different sizes.
        /// </summary>
        int imageWidth = 560;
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
        int imageHeight = 340;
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
        /// Emitted as the FileSize attribute, e.g. FileSize="4" by default.
        /// </summary>
        int fileSize = 4;
        [DefaultValue("4")]
        [Browsable(true)]
        [Category("扩展属性")]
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
            // New on every render, so the anchor and window that share one fileGuid always belong
            // to the same control instance on the page.
            string fileGuid = Guid.NewGuid().ToString();
            output.AddAttribute("class", "button orange");
            
            output.AddAttribute("fileGuid", fileGuid);
            output.AddAttribute("FileType", Z_FileType + "");
            
            output.AddAttribute("onclick", "Page.ShowAttachmentWindow(this)");
            
            // href="#" makes the anchor a link target, while the onclick handler does the real
            // work.
            output.AddAttribute("href", "#");

            // Gives the anchor the control's own id, class and style. The same call before the div
            // and the iframe repeats them on those elements.
            AddAttributesToRender(output);

            output.RenderBeginTag(HtmlTextWriterTag.A);
            // Only the 附件 member labels the anchor 附件. Every other file type shows 图片.
            if (Z_FileType == fileType.附件)
            {
                output.Write("附件");
            }
            else
            {
                output.Write("图片");
            }
            // Attributes queued after this point go to the next begin tag, which is the window
            // div.
            output.RenderEndTag();

            int w = Z_Width == 0 ? 600 : Z_Width;
            int h = Z_Height == 0 ? 300 : Z_Height;



            output.AddAttribute("fileGuid", fileGuid);
            output.AddAttribute("class", "easyui-window");
            // With defaults this yields width:600,height:300,…,closed:true,modal:true, so the
            // window starts hidden and blocks the page while open.
            output.AddAttribute("data-options", "width:" + w + ",height:" + h + ",collapsible:false,minimizable:false,closed:true,modal:true,title:'附件上传'");

            AddAttributesToRender(output);

            output.RenderBeginTag(HtmlTextWriterTag.Div);

            output.AddAttribute("frameborder", "0");
            output.AddAttribute("width", "100%");
            output.AddAttribute("height", "99%");
            // Z_ImageWidth 0 emits ImageWidth="300", while an untouched control emits "560".
            int wi = Z_ImageWidth == 0 ? 300 : Z_ImageWidth;
            int hi = Z_ImageHeight == 0 ? 180 : Z_ImageHeight;
            output.AddAttribute("ImageWidth", wi.ToString());
            output.AddAttribute("ImageHeight", hi.ToString());
            output.AddAttribute("style", "margin:auto;");

            output.AddAttribute("SourceFormID", Z_SourceFormID);
            output.AddAttribute("SourceTableName", Z_SourceTableName);
            output.AddAttribute("SourceRecNo", Z_SourceRecNo);
            output.AddAttribute("SourceImageID", Z_SourceImageID);
            output.AddAttribute("FileType", Z_FileType + "");
            output.AddAttribute("FileSize", Z_FileSize.ToString());

            AddAttributesToRender(output);
            output.RenderBeginTag(HtmlTextWriterTag.Iframe);
            // Closes the iframe first, then the window div, so the iframe stays nested inside the
            // window.
            output.RenderEndTag();
            output.RenderEndTag();
        }
    }
}
