using System;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;

namespace lib.ui.appform
{
    public class UIMainFormTaskActionCollectionEditor :
        CollectionEditor
    {
        public UIMainFormTaskActionCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override Type[] CreateNewItemTypes()
        {
            // Returns an empty array so the editor offers no item types to create.
            return Type.EmptyTypes;
        }
    }
}
