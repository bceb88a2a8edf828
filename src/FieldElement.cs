/*
 * Declares a field as one line such as "private int m_count;", with the enum name of the access
 * lower-cased and the type written through DataType.ToString.
 */
using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining a field
	/// </summary>
	public class FieldElement : BaseSourceCodeElement
	{
		DataType m_dataType;

		public FieldElement(string fieldName, AccessModifier accessModifier, DataType dataType) : base(fieldName, accessModifier)
		{
			this.m_dataType = dataType;
		}

		public DataType DataType
		{
			get { return this.m_dataType; }
		}

		protected override void BuildElement()
		{
			this.AddSourceLine(String.Format("{0} {1} {2};", this.Access.ToString().ToLower(), this.DataType, this.Name), false);
		}
	}
}
