/*
 * Holds the settings for a data-selection form: the form and target table to open, how fields are
 * matched, whether several rows may be chosen, a filter, the window size, client callbacks, and
 * the text and value field IDs. It renders nothing itself. ExpandableObjectConverter lets the
 * designer property grid show an instance as an expandable group. NotifyParentProperty makes edits
 * to the marked sub-properties flag the owning property as changed.
 */
using System.ComponentModel;

namespace ExtendControl2
{
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class ExtDataForm
    {
        /// <summary>
        /// The constructor values are what a new instance actually holds. The DefaultValue
        /// attributes only tell the designer which value counts as unchanged and need not be
        /// persisted.
        /// </summary>
        public ExtDataForm()
        {
            // Starts as the field member of dataFormType.
            type = dataFormType.field;
            targetTableID = "";
            matchFields = "";
            isMulti = false;
            // The starting filter is the always-true expression 1=1.
            filters = "1=1";
            width = 1024;
            height = 600;
            isCover = false;
            textID = "";
            valueID = "";
        }
        /// <summary>
        /// formid, onBeforeOpen and onSelected are not set by the constructor, so they stay null
        /// until assigned.
        /// </summary>
        string _formid;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [Browsable(true)]
        public string formid
        {
            get { return _formid; }
            set { _formid = value; }
        }

        dataFormType _type;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue("field")]
        [Browsable(true)]
        [Description("选择的字段，默认为'*'")]
        public dataFormType type
        {
            get { return _type; }
            set { _type = value; }
        }

        string _targetTableID;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue("*")]
        [Browsable(true)]
        [Description("作为查询条件的字段，默认为'*'")]
        public string targetTableID
        {
            get { return _targetTableID; }
            set { _targetTableID = value; }
        }

        string _matchFields;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue("")]
        [Browsable(true)]
        [Description("匹配字段，如'a=b','c=d',引号不可少")]
        public string matchFields
        {
            get { return _matchFields; }
            set { _matchFields = value; }
        }

        bool _isMulti;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("是否多选")]
        public bool isMulti
        {
            get { return _isMulti; }
            set { _isMulti = value; }
        }

        /// <summary>
        /// The field initializer and the constructor both set 1=1, so a new instance starts with
        /// that text either way.
        /// </summary>
        string _filters = "1=1";
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue("1=1")]
        [Browsable(true)]
        [Description("过滤条件，{field}引用字段")]
        public string filters
        {
            get { return _filters; }
            set { _filters = value; }
        }

        int _width;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue(1024)]
        [Browsable(true)]
        public int width
        {
            get { return _width; }
            set { _width = value; }
        }

        int _height;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue(600)]
        [Browsable(true)]
        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        /// <summary>
        /// Stored only as text. Nothing in this class checks or runs it, and unlike most properties
        /// here it lacks NotifyParentProperty.
        /// </summary>
        string _onBeforeOpen;
        [Category("扩展属性")]
        [Browsable(true)]
        [Description("打开前执行")]
        public string onBeforeOpen
        {
            get { return _onBeforeOpen; }
            set { _onBeforeOpen = value; }
        }

        string _onSelected;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [Browsable(true)]
        [Description("选择后执行")]
        public string onSelected
        {
            get { return _onSelected; }
            set { _onSelected = value; }
        }

        /// <summary>
        /// A plain flag passed on as set; this class attaches no behaviour to it.
        /// </summary>
        bool _isCover;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [DefaultValue(false)]
        [Browsable(true)]
        [Description("是否覆盖原数据")]
        public bool isCover
        {
            get { return _isCover; }
            set { _isCover = value; }
        }

        /// <summary>
        /// Starts as an empty string, as does valueID, rather than null.
        /// </summary>
        string _textID;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [Browsable(true)]
        [Description("显示字段")]
        public string textID
        {
            get { return _textID; }
            set { _textID = value; }
        }

        string _valueID;
        [NotifyParentProperty(true)]
        [Category("扩展属性")]
        [Browsable(true)]
        [Description("值字段")]
        public string valueID
        {
            get { return _valueID; }
            set { _valueID = value; }
        }
    }
}
