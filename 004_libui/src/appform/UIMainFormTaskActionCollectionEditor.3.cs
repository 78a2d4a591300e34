/*
 * Design-time collection editor whose new entries are always created as UIMainFormTaskAction
 * objects.
 */
using System;
using System.ComponentModel.Design;


namespace lib.ui.appform {
	public class UIMainFormTaskActionCollectionEditor : System.ComponentModel.Design.CollectionEditor {
		public UIMainFormTaskActionCollectionEditor(Type a_type)
			: base(a_type) {
				
		}
		
		
		/// <summary>
		/// Returning one type overrides the default, which offers items of the collection's own
		/// element type.
		/// </summary>
		protected override Type[] CreateNewItemTypes() {
			return new Type[] {typeof(UIMainFormTaskAction) };
		}
	}
}
