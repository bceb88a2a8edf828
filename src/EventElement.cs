/*
 * Describes an event bound to a delegate element and writes one line declaring it, with the
 * delegate's name as its type.
 */
using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining an event
	/// </summary>
	public class EventElement : BaseSourceCodeElement
	{
		DelegateElement m_delegateElement;

		public EventElement(string eventName, AccessModifier protectionLevel, DelegateElement delegateElement) : base(eventName, protectionLevel)
		{
			this.m_delegateElement = delegateElement;
		}

		public DelegateElement Delegate
		{
			get { return this.m_delegateElement; }
		}

		protected override void BuildElement()
		{
			// The delegate is dereferenced here, so it must be non-null when building.
			this.AddSourceLine(String.Format("{0} event {1} {2};", this.Access.ToString().ToLower(), this.Delegate.Name, this.Name), false);
		}
	}
}
