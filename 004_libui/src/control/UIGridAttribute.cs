using System.Collections.Generic;
using System.Windows.Forms;
using lib.data;
using lib.ui.form;

namespace lib.ui.control
{
    /// <summary>
    /// How a grid loads and selects its rows: findQueryKey is the SQL key of its rows, read
    /// through the client engine; serverCount the number of rows bound.
    /// </summary>
    public class UIGridAttribute
    {
        public const int MODE_NONE = 0;
        public const int MODE_USER = 1;
        public const int MODE_AUTO = 2;

        public string initFilter;
        public int pageSize = 50;
        public int rowCount;
        public int serverCount;
        public string sortFilterCaption;
        public string sortSelectionCaption;
        public int ignoreDeletingRecords = MODE_NONE;
        public bool displayGridRowSelection;
        public string findQueryKey;
        public ParameterRow findQueryParam = new ParameterRow();
        public int checkBoxSelect = MODE_NONE;
        public int autoSelection = MODE_NONE;
        public List<UILookupAttribute> lookupAttributes = new List<UILookupAttribute>();

        public int getServerCount()
        {
            return serverCount;
        }
    }

    /// <summary>
    /// A drop-down of a grid column: its items come from the SQL key named after the first three
    /// characters of cond when param holds "&amp;sql", else from the registered value list named
    /// by param's "&amp;lookup".
    /// </summary>
    public class UILookupAttribute
    {
        public string gridViewName;
        public ParameterRow param;
        public string cond;
    }

    /// <summary>
    /// The binding context of a view: it gives the view's grid its attribute, which reads the
    /// rows of the SQL key named as the view's function.
    /// </summary>
    public class BindingContextMgr : BindingContext
    {
        private UIFunctionFormView view;
        private UIGridAttribute gridAttribute;

        public BindingContextMgr(UIFunctionFormView a_view)
        {
            view = a_view;
        }

        public UIGridAttribute getGridAttribute(object a_rts)
        {
            if (gridAttribute == null)
                gridAttribute = new UIGridAttribute { findQueryKey = view.funcCode };
            return gridAttribute;
        }
    }

    /// <summary>
    /// A field of a view's data attribute.
    /// </summary>
    public class AttributeFieldInfo
    {
        public string name;
        public string type;
    }

    /// <summary>
    /// The fields of a view's data; no view describes its fields, so none has field info.
    /// </summary>
    public class DataAttribute
    {
        public AttributeFieldInfo getField(string a_name)
        {
            return null;
        }
    }
}
