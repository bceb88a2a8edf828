using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining a method: its declaration, parameters and body.
	/// </summary>
	public class MethodElement : BaseSourceCodeElement
	{
		DataType m_returnType;
		SourceBlock m_bodyBlock = new SourceBlock();

		public MethodElement(string methodName, AccessModifier accessModifier, DataType returnType) : base(methodName, accessModifier)
		{
			this.m_returnType = returnType;
		}

		/// <summary>
		/// The statements of the method, written between its braces.
		/// </summary>
		public SourceBlock BodyBlock
		{
			get { return this.m_bodyBlock; }
		}

		/// <summary>
		/// The line that declares the method, e.g. "public int Add(int step)".
		/// </summary>
		protected virtual string GetDeclaration()
		{
			return String.Format("{0} {1} {2}{3}", this.Access.ToString().ToLower(), this.m_returnType, this.Name, this.Parameters.DeclareParameters(ParameterType.NonDefinedParameters));
		}

		protected override void BuildElement()
		{
			this.AddSourceLine(this.GetDeclaration(), false);
			this.OpenCurlyBraces(true, true);
			this.AddSourceBlock(this.m_bodyBlock.Text);
			this.CloseCurlyBraces(false, false);
		}
	}
}
