namespace Sage.CodeBuilder
{
	/// <summary>
	/// Defines the property accesor types
	/// </summary>
	public enum PropertyAccessorType
	{
		/// <summary>
		/// Flag values are powers of two so Get and Set can be combined with |.
		/// </summary>
		Get = 0x01,
		Set = 0x02,
	}

}
