/*
 * Enumerates the access levels a generated declaration can be given.
 */
namespace Sage.CodeBuilder
{
	public enum AccessModifier
	{
		Public,
		Private,
		Protected,
		Internal,
	}

}
