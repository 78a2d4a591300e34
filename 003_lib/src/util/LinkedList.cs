/*
 * Items are held in a List. addNode walks back from the end past larger items to insert in order,
 * and it returns the insertion index.
 */
using System.Collections;
using System.Collections.Generic;

namespace lib.util
{
    /// <summary>
    /// A list kept in sorter order (in arrival order without a sorter).
    /// </summary>
    public class LinkedList
    {
        public IComparer sorter;
        private List<object> nodes = new List<object>();

        public int addNode(object a_value)
        {
            int _index = nodes.Count;
            // The walk stops at the first item not greater than the new one, so equal items keep
            // arrival order. Adding 2 to [1,3,5] steps past 5 and 3 and inserts at index 1.
            // Setting the sorter after adds does not re-sort the existing items.
            if (sorter != null)
                while (_index > 0 && sorter.Compare(nodes[_index - 1], a_value) > 0)
                    _index--;
            nodes.Insert(_index, a_value);
            return _index;
        }

        public void RemoveNode(object a_value)
        {
            // Removes only the first equal item; an absent value has no effect.
            nodes.Remove(a_value);
        }

        public int totalCount
        {
            get { return nodes.Count; }
        }

        public object this[int a_index]
        {
            get { return nodes[a_index]; }
        }
    }
}
