/*
 * Keeps elements in the order they are added and raises SourceCodeElementAdded after each Add. The
 * element is already in the list when handlers run, so they see it in Count, the indexer and the
 * enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// An ordered collection of source code elements that tells when one is added.
	/// </summary>
	public class SourceCodeElementCollection<T> : IEnumerable<T> where T : BaseSourceCodeElement
	{
		public delegate void SourceCodeElementAddedHandler(object sender, ElementAddedEventArgs<T> e);

		public event SourceCodeElementAddedHandler SourceCodeElementAdded;

		List<T> m_elements = new List<T>();

		public void Add(T element)
		{
			this.m_elements.Add(element);

			// With no subscriber the event is null, so it is checked before raising.
			if (this.SourceCodeElementAdded != null)
			{
				this.SourceCodeElementAdded(this, new ElementAddedEventArgs<T>(element));
			}
		}

		public int Count
		{
			get { return this.m_elements.Count; }
		}

		public T this[int index]
		{
			get { return this.m_elements[index]; }
		}

		public T[] ToArray()
		{
			return this.m_elements.ToArray();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return this.m_elements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}
	}
}
