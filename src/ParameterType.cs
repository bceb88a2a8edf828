namespace Sage.CodeBuilder
{
	/// <summary>
	/// Defines how a parameter list is declared
	/// </summary>
	public enum ParameterType
	{
		/// <summary>
		/// Each parameter is declared with its type, as in "(int step)".
		/// </summary>
		NonDefinedParameters,
	}

}
