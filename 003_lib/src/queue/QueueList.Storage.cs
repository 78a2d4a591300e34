/*
 * Stores a queue list's entries, each a QueueMessage whose param holds the payload. Lookups and
 * removals compare that payload with a QueuedMessage's obj using Equals, and they run over a
 * snapshot copied by ToList. The file also holds a queue-list subclass with an overridable send
 * hook and a set of hashtables keyed by name.
 */
using System.Collections.Generic;
using lib.util;

namespace lib.queue
{
    /// <summary>
    /// The queue list's entries: each queued payload is kept as a QueueMessage.
    /// </summary>
    public partial class QueueList : HasProperty
    {
        public readonly string IdxQueueType = "QueueType";

        /// <summary>
        /// Inserts in sorted order. BinarySearch returns a found index, or the complement of the
        /// insertion point. For example, with [1,3,5] and the value 4 it returns ~2, which is
        /// flipped back to 2. The method returns the position used.
        /// </summary>
        private int sortinsert(object a_value)
        {
            int _index = queue.BinarySearch(a_value, _sorter);
            if (_index < 0)
                _index = ~_index;
            queue.Insert(_index, a_value);
            return _index;
        }

        public void enqueue(IStoreable a_obj)
        {
            Add(new QueueMessage(a_obj));
        }

        public bool containsQueue(QueuedMessage a_msg)
        {
            return ToList().Exists(m => Equals(m.param, a_msg.obj));
        }

        public void removeQueue(QueuedMessage a_msg)
        {
            // Loops over a ToList snapshot so that Remove can run during the loop. It removes
            // every entry whose payload equals obj, not just the first one.
            foreach (QueueMessage _entry in ToList())
                if (Equals(_entry.param, a_msg.obj))
                    Remove(_entry);
        }

        public object getQueue(int a_index)
        {
            return this[a_index];
        }

        public List<QueueMessage> ToList()
        {
            // Copies the entries in index order. Each entry must be a QueueMessage, or the cast
            // throws.
            List<QueueMessage> _list = new List<QueueMessage>();
            for (int i = 0; i < Count; i++)
                _list.Add((QueueMessage)this[i]);
            return _list;
        }
    }

    /// <summary>
    /// A queue list whose distributions go out over a connection; the plain list has none to
    /// send on.
    /// </summary>
    public class DistributeCommunicationMessageQueueList : QueueList
    {
        public virtual void sendMessage(QueuedMessage a_msg)
        {
        }
    }

    /// <summary>
    /// Hashtables by name.
    /// </summary>
    public class NamedHashtableList
    {
        private System.Collections.Generic.Dictionary<string, System.Collections.Hashtable> tables = new System.Collections.Generic.Dictionary<string, System.Collections.Hashtable>();

        public void Add(string a_name)
        {
            // Throws if the name was already added.
            tables.Add(a_name, new System.Collections.Hashtable());
        }

        public System.Collections.Hashtable GetNamedHashtable(string a_name)
        {
            // Throws if the name was never added.
            return tables[a_name];
        }
    }
}
