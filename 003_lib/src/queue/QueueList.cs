/*
 * QueueList and QueueListOld append items when no comparer is set and otherwise keep them ordered
 * by an IComparer. QueueList wraps an ArrayList, while QueueListOld is an ArrayList and places
 * each item by binary search. QueueListNew hands storage and ordering to util.LinkedList through
 * addNode and its sorter. In the two ArrayList-based classes, assigning sorter re-sorts the items
 * already held, so later ordered inserts start from a sorted list.
 */
using System;
using System.Collections;

namespace lib.queue
{
	public partial class QueueList
	{
		#region Constructor
		public QueueList(){queue = new ArrayList();}
		
		public QueueList(IComparer a_sorter)
		{
			queue = new ArrayList();
			queue.Sort();
			_sorter = a_sorter;
		}
		#endregion
		
		#region Method
		/// <summary>
		/// Returns the position the item got: the ArrayList index when appending, otherwise
		/// whatever sortinsert reports.
		/// </summary>
		public virtual int Add(object value)
		{
			int result;
			if(_sorter == null){
				result = queue.Add(value);
			}else{
				result = sortinsert(value);   //binary search insert into the Queue
			}
			
			return result;
		}
				
		public virtual void Remove(object value){ 	queue.Remove(value); 	}

		public virtual bool Contains(object value){ return queue.Contains(value); }

		public void CopyTo(Array array, int index){queue.CopyTo(array, index);}
		#endregion
		

		#region Properties
		public IComparer sorter{
			// Sorting on assignment brings the stored items into the order the new comparer
			// expects before any further insert. Assigning null sorts with the default comparer,
			// which needs IComparable items, and makes Add append again.
			set{_sorter = value; queue.Sort(_sorter);}
			get{return _sorter;}
		}
		public int Count{
			get{return queue.Count;}
		}

		public object this[int a_index]{
			get{
				return queue[a_index];
			}
		}
		#endregion
		

		private IComparer _sorter;
		private ArrayList queue;
	}

	public class QueueListNew
	{
		#region Constructor
		public QueueListNew()
		{ 
			queue = new util.LinkedList();
		}
		
		public QueueListNew(IComparer a_sorter)
		{
			queue = new util.LinkedList();
			queue.sorter = a_sorter;
			_sorter = a_sorter;
		}
		#endregion
		
		#region Method
		public virtual int Add(object value)
		{
			int result;
			result = queue.addNode(value);	//insert with system sorting	
			return result;
		}
				
		public virtual void Remove(object value){ 	queue.RemoveNode(value); }

		public void CopyTo(Array array, int index){}
		#endregion
		

		#region Properties
		public IComparer sorter{
			set{_sorter = value; queue.sorter = value;}
			get{return _sorter;}
		}
		public int Count{
			// The count comes from the linked list's totalCount, not from a counter kept in this
			// class.
			get{return queue.totalCount;}
		}

		public object this[int a_index]{
			get{
				return queue[a_index];
			}
		}
		#endregion
		

		private IComparer _sorter;
		private util.LinkedList queue;
	}

	/// <summary>
	/// Only Add is overridden, so inherited Insert, AddRange or indexer writes place items without
	/// regard to the comparer.
	/// </summary>
	public class QueueListOld : ArrayList
	{
		#region Constructor
		public QueueListOld():base(){}
		
		public QueueListOld(IComparer a_sorter):base()
		{
			base.Sort();
			_sorter = a_sorter;
		}
		#endregion
		
		#region Method
		
		/// <summary>
		/// BinarySearch returns either a matching index or the bitwise complement of the insertion
		/// point, and ~ recovers that point. With [10, 20, 30] and value 25 it returns ~2 = -3,
		/// ~(-3) = 2 follows, and 25 goes in at index 2. When an equal item is found, the new one
		/// goes in at that index, ahead of the match. The search is only meaningful if the list is
		/// already sorted by _sorter.
		/// </summary>
		public override int Add(object value)
		{
			int result;
			if(_sorter == null){
				result = base.Add(value);
			}else{
				result = base.BinarySearch(value,_sorter);   //binary search insert into the Queue
				if(result < 0) result = ~result;
				base.Insert(result,value);
			}
			
			return result;
		}
		
		#endregion
		
		#region Properties
		public IComparer sorter{
			set{_sorter = value; base.Sort(_sorter);}
			get{return _sorter;}
		}
		#endregion
				

		private IComparer _sorter;

	}
}//end queue
