using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Carries the element that was added to a SourceCodeElementCollection.
	/// </summary>
	public class ElementAddedEventArgs<T> : EventArgs
	{
		T m_addedItem;

		public ElementAddedEventArgs(T addedItem)
		{
			this.m_addedItem = addedItem;
		}

		public T AddedItem
		{
			get { return this.m_addedItem; }
		}
	}
}
