/*
 * Extends ICollection with an emptiness check, a Choose method and an Add that hides its void Add.
 */
using System.Collections.Generic;

namespace Lorvetor.Model.Collections
{
	internal interface ISet<T> : ICollection<T>
	{
		bool IsEmpty { get; }

		/// <returns>
		///     True if the set did not already contain the element,
		///     false otherwise.
		/// </returns>
		new bool Add(T item);

		T Choose();
	}
}
