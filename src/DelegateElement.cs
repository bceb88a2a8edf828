/*
 * Describes a delegate by name, return type and access, and emits it as one declaration line with
 * no body.
 */
using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Defines a delegate source code element
	/// </summary>
	public class DelegateElement : BaseSourceCodeElement
	{
		DataType m_returnType;

		/// <summary>
		/// Defaults to public access when none is given.
		/// </summary>
		public DelegateElement(string delegateName, DataType returnType) : this(delegateName, returnType, AccessModifier.Public)
		{
		}

		public DelegateElement(string delegateName, DataType returnType, AccessModifier protectionLevel) : base(delegateName, protectionLevel)
		{
			this.m_returnType = returnType;
		}

		public DataType DelegateReturnType
		{
			get { return this.m_returnType; }
		}

		protected override void BuildElement()
		{
			string declare = String.Format("{0} delegate {1} {2}", this.Access.ToString().ToLower(), this.DelegateReturnType, this.Name);
			// The parameter list from the base element's Parameters is appended between the name
			// and the terminating semicolon.
			declare += this.Parameters.DeclareParameters(ParameterType.NonDefinedParameters);
			declare += ";";

			this.AddSourceLine(declare, false);
		}
	}
}
