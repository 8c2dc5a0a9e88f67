using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace prileno.vCCCommonLib.Helper
{
	/// <summary>
	/// A BindingList that a bound grid can sort by clicking a column header: it sorts by the
	/// property of the column, comparing the values when they are IComparable and their text
	/// otherwise.
	/// </summary>
	public class SortableBindingList<T> : BindingList<T>
	{
		private bool m_IsSorted;
		private PropertyDescriptor m_SortProperty;
		private ListSortDirection m_SortDirection;

		public SortableBindingList()
		{
		}

		public SortableBindingList(IList<T> list)
			: base(list)
		{
		}

		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		protected override bool IsSortedCore
		{
			get { return m_IsSorted; }
		}

		protected override PropertyDescriptor SortPropertyCore
		{
			get { return m_SortProperty; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get { return m_SortDirection; }
		}

		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
		{
			List<T> items = this.Items as List<T>;
			if (items == null)
				items = new List<T>(this.Items);

			Comparison<T> comparison = delegate(T first, T second)
			{
				int result = CompareValues(prop.GetValue(first), prop.GetValue(second));
				return direction == ListSortDirection.Ascending ? result : -result;
			};
			items.Sort(comparison);

			// A wrapped list that is not a List<T> is written back in the sorted order.
			if (!object.ReferenceEquals(items, this.Items))
			{
				for (int i = 0; i < items.Count; i++)
					this.Items[i] = items[i];
			}

			m_SortProperty = prop;
			m_SortDirection = direction;
			m_IsSorted = true;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			m_IsSorted = false;
			m_SortProperty = null;
		}

		private static int CompareValues(object first, object second)
		{
			if (first == null)
				return second == null ? 0 : -1;
			if (second == null)
				return 1;
			if (first is IComparable)
				return ((IComparable)first).CompareTo(second);
			return string.Compare(first.ToString(), second.ToString(), StringComparison.CurrentCulture);
		}
	}
}
