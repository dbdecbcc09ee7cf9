using System;
using System.Collections;
using System.Collections.Generic;

namespace Lorvetor.Model.Collections
{
	/// <summary>
	/// An ISet implementation based on a Dictionary.
	/// </summary>
	/// <typeparam name="T">The type of item in the set.</typeparam>
	class Set<T> : ISet<T>
	{
		/// <summary>
		/// The underlying dictionary.
		/// </summary>
		private IDictionary<T, object> m_dict = new Dictionary<T, object>();

		/// <summary>
		/// Constructs a new <see cref="Set{T}"/> object.
		/// </summary>
		public Set()
		{
		}

		/// <summary>
		/// Adds item to the set.
		/// </summary>
		/// <param name="item">The item to add.</param>
		public bool Add(T item)
		{
			try
			{
				m_dict.Add(item, null);
				return true;
			}
			catch (ArgumentException)
			{
				return false;
			}
		}

		/// <summary>
		/// Gets a boolean indicating whether the set is empty.
		/// </summary>
		public bool IsEmpty
		{
			get { return m_dict.Count == 0; }
		}

		/// <summary>
		/// Returns an item from the set without removing it.
		/// </summary>
		/// <returns>An item from the set.</returns>
		public T Choose()
		{
			if (IsEmpty)
			{
				throw new InvalidOperationException();
			}

			T item = default(T);
			foreach (T i in m_dict.Keys)
			{
				item = i;
				break;
			}

			return item;
		}

		void ICollection<T>.Add(T item)
		{
			try
			{
				m_dict.Add(item, null);
			}
			catch (ArgumentException) { }
		}

		/// <summary>
		/// Removes all items from the set.
		/// </summary>
		public void Clear()
		{
			m_dict.Clear();
		}

		/// <summary>
		/// Tests whether the set contains a particular item.
		/// </summary>
		/// <param name="item">The item to check for.</param>
		/// <returns>true if the set contains the item, false otherwise.</returns>
		public bool Contains(T item)
		{
			return m_dict.ContainsKey(item);
		}

		void ICollection<T>.CopyTo(T[] array, int arrayIndex)
		{
			m_dict.Keys.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Gets the number of items in the set.
		/// </summary>
		public int Count
		{
			get { return m_dict.Count; }
		}

		bool ICollection<T>.IsReadOnly
		{
			get { return m_dict.IsReadOnly; }
		}

		/// <summary>
		/// Removes the specified item from the set.
		/// </summary>
		/// <param name="item">The item to remove.</param>
		/// <returns>true if the item was in the set and got removed, false otherwise.</returns>
		public bool Remove(T item)
		{
			return m_dict.Remove(item);
		}

		/// <summary>
		/// Gets an enumerator for the set.
		/// </summary>
		/// <returns>An enumerator for the set.</returns>
		public IEnumerator<T> GetEnumerator()
		{
			return m_dict.Keys.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_dict.Keys.GetEnumerator();
		}
	}
}
