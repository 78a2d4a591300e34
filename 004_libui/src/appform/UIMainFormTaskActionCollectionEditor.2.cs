using System;
using System.ComponentModel.Design;

namespace lib.ui.appform
{
	public class UIMainFormTaskActionCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public UIMainFormTaskActionCollectionEditor(Type type) : base(type)
		{
		}

		/// <summary>
		/// Returns an empty array of item types, so the designer offers no types for new entries.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override Type[] CreateNewItemTypes()
		{
            return Type.EmptyTypes;
		}
    }
}
