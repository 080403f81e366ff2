/*
 * Holds the settings of one lookup as plain properties: which fields to select and search, match
 * and filter conditions, paging, dialog size, value and text fields, selection behaviour and two
 * hook strings. The ExpandableObjectConverter lets a designer's property grid expand the object in
 * place. NotifyParentProperty on each property reports edits to the owning control's designer.
 * Nothing here validates, combines or acts on the values; each setter stores exactly what it is
 * given.
 */
using System.Web.UI;
using System.ComponentModel;


namespace ExtendControl2
{
    /// <summary>
    /// ExtLookUp
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]//声明对象是对象类型
    public class ExtLookUpObj
    {
        /// <summary>
        /// Assigns the same values the field initializers already give, and these match the
        /// DefaultValue attributes. A designer treats a value equal to DefaultValue as unchanged,
        /// so changing a default means changing all three places together. editable, onlyLeafCheck
        /// and onlyLeafSelect are left to their initializers, and lookupName, onBeforeOpen and
        /// onAfterSelected stay null.
        /// </summary>
        public ExtLookUpObj()
        {
            fields = "*";
            searchFields = "*";    //作为检索条件的字段
            matchFields = "";  //查找行数据时根据 列名做相等条件；格式可为：列名1；列名2  
            isMulti = false;
            // The default "1=1" is a condition that is always true, so an unset filter excludes
            // nothing.
            fixFilters = "1=1";    //固定的条件字符串
            nofixFilters = "1=1";  //页面带入的条件字符串
            pageSize = 20;    //页大小
            width = 600;
            height = 400;
            valueField = "";
            textField = "";
            closeOnSelect = true;
        }


        /// <summary>
        /// No initializer and no DefaultValue, so the name is null until set, unlike the other
        /// string properties, which start as "*", "" or "1=1".
        /// </summary>
        private string _lookupName;
        [NotifyParentProperty(true)]//是否向上提及到父窗口中的Designer
        [Browsable(true),Category("扩展属性")]
        public string lookupName
        {
            get { return _lookupName; }
            set { _lookupName = value; }
        }

        private string _fields = "*";
        [DefaultValue("*"),Category("扩展属性")]
        [NotifyParentProperty(true)]
        [Browsable(true), Description("选择的字段，默认为'*'")]
        public string fields
        {
            get
            {
                return _fields;
            }
            set
            {
                _fields = value;
            }
        }
        private string _searchFields = "*";
        [DefaultValue("*"),NotifyParentProperty(true)]
        [Category("扩展属性")]
        [Browsable(true),Description("作为查询条件的字段，默认为'*'")]
        public string searchFields
        {
            get { return _searchFields; }
            set
            {
                _searchFields = value;
            }
        }
        /// <summary>
        /// Stored as one string; this class does not parse or check the format that the Description
        /// shows.
        /// </summary>
        private string _matchFields = "";
        [Category("扩展属性"), Description("匹配字段，如'a=b','c=d',引号不可少")]
        [DefaultValue("")]
        [Browsable(true), NotifyParentProperty(true)]
        public string matchFields
        {
            get { return _matchFields; }
            set { _matchFields = value; }
        }


        private bool _isMulti = false;
        [NotifyParentProperty(true),Category("扩展属性"),Description("是否多选"), DefaultValue(false), Browsable(true)]

        public bool isMulti
        {
            get { return _isMulti; }
            set { _isMulti = value; }
        }

        private string _fixFilters = "1=1";
        [NotifyParentProperty(true), Category("扩展属性"), DefaultValue("1=1"), Browsable(true), Description("固定过滤条件，{field}引用字段")]
        public string fixFilters
        {
            get { return _fixFilters; }
            set { _fixFilters = value; }
        }
        private string _nofixFilters = "1=1";
        [NotifyParentProperty(true), Category("扩展属性"), DefaultValue("1=1"), Browsable(true), Description("可变过滤条件，{field}引用字段")]
        public string nofixFilters
        {
            get { return _nofixFilters; }
            set { _nofixFilters = value; }
        }

        /// <summary>
        /// Stored without a range check; zero or negative sizes are kept as given.
        /// </summary>
        private int _pageSize = 20;
        [NotifyParentProperty(true), Category("扩展属性"), DefaultValue(20), Browsable(true), Description("页大小")]
        public int pageSize
        {
            get { return _pageSize; }
            set { _pageSize = value; }
        }

        /// <summary>
        /// Width and height carry DefaultValue but, unlike most properties here, no Description, so
        /// the property grid shows them without help text.
        /// </summary>
        private int _width = 600;
        [NotifyParentProperty(true), Category("扩展属性"), DefaultValue(600), Browsable(true)]

        public int width
        {
            get { return _width; }
            set { _width = value; }
        }
        private int _height = 400;
        [NotifyParentProperty(true), Category("扩展属性"), DefaultValue(400), Browsable(true)]

        public int height
        {
            get { return _height; }
            set { _height = value; }
        }

        private string _valueField = "";
        [Category("扩展属性"), DefaultValue(""), Browsable(true),Description("值字段"), NotifyParentProperty(true)]
        public string valueField
        {
            get { return _valueField; }
            set { _valueField = value; }
        }
        private string _textField = "";
        [Description("显示字段"), NotifyParentProperty(true), Browsable(true), Category("扩展属性"), DefaultValue("")]
        public string textField
        {
            get { return _textField; }
            set { _textField = value; }
        }
        private bool _closeOnSelect = true;
        [Description("是否选择后关闭，默认true"), DefaultValue(true),Category("扩展属性"), NotifyParentProperty(true),Browsable(true)]
        public bool closeOnSelect
        {
            get { return _closeOnSelect; }
            set { _closeOnSelect = value; }
        }

        /// <summary>
        /// The two hook strings have no DefaultValue and start null, so a consumer must expect null
        /// rather than an empty string.
        /// </summary>
        private string _onBeforeOpen;
        [Description("打开前执行"), Browsable(true), Category("扩展属性"), NotifyParentProperty(true)]
        public string onBeforeOpen
        {
            get { return _onBeforeOpen; }
            set { _onBeforeOpen = value; }
        }

        private string _onAfterSelected;
        [Description("选择后执行"), NotifyParentProperty(true), Browsable(true), Category("扩展属性")]
        public string onAfterSelected
        {
            get { return _onAfterSelected; }
            set { _onAfterSelected = value; }
        }

        /// <summary>
        /// The constructor does not set this flag; false comes only from the initializer, which
        /// matches DefaultValue(false).
        /// </summary>
        private bool _editable = false;
        [Description("是否可编辑，下拉框和下拉树时用到"), NotifyParentProperty(true), Browsable(true), Category("扩展属性"), DefaultValue(false)]
        public bool editable
        {
            get { return _editable; }
            set { _editable = value; }
        }

        private bool _onlyLeafCheck = false;
        [ Browsable(true), NotifyParentProperty(true),Category("扩展属性"), DefaultValue(false),Description("只在叶子节点前显示checkbox，下拉树时用到"), ]
        public bool onlyLeafCheck
        {
            get { return _onlyLeafCheck; }
            set { _onlyLeafCheck = value; }
        }

        /// <summary>
        /// Independent of onlyLeafCheck: both flags are stored separately and neither one changes
        /// the other.
        /// </summary>
        private bool _onlyLeafSelect = false;
        [Category("扩展属性"), NotifyParentProperty(true), Description("只能选叶子节点，下拉树时用到"), Browsable(true)]
        [DefaultValue(false)]
        public bool onlyLeafSelect
        {
            get { return _onlyLeafSelect; }
            set { _onlyLeafSelect = value; }
        }
 }
}
