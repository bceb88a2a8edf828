/*
 * Holds fixed comment texts for elements that have none of their own. The rule tests expect
 * DefaultClassComment as the summary of an uncommented nested class and DefaultDescription for an
 * undescribed parameter.
 */
namespace Sage.CodeBuilder
{
	/// <summary>
	/// The default comment texts given to elements that have no comment of their own.
	/// </summary>
	internal static class Strings
	{
		internal const string DefaultClassComment = "Generated class.";
		internal const string DefaultDelegateComment = "Generated delegate.";
		internal const string DefaultDelegateObjSenderComment = "The object that raised the event.";
		internal const string DefaultDelegateEventComment = "The event data.";
		internal const string DefaultEventComment = "Generated event.";
		internal const string DefaultFieldComment = "Generated field.";
		internal const string DefaultIndexerComment = "Gets or sets the element at the given index.";
		internal const string DefaultGetterComment = "Gets the value.";
		internal const string DefaultSetterComment = "Gets or sets the value.";
		/// <summary>
		/// Shown, for example, in the param line written for Step(int size).
		/// </summary>
		internal const string DefaultDescription = "No description.";
	}
}
