using System;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining a constructor, with the parameters it passes to its base constructor.
	/// </summary>
	public class ConstructorElement : MethodElement
	{
		StringCollection m_baseParameters = new StringCollection();

		/// <param name="className">The name of the class, which is the constructor's name.</param>
		/// <param name="classElement">The class that the constructor belongs to.</param>
		public ConstructorElement(string className, AccessModifier accessModifier, ClassElement classElement) : base(className, accessModifier, null)
		{
		}

		/// <summary>
		/// Adds the arguments passed on as ": base(a, b)".
		/// </summary>
		public void AddDerivedBaseParameters(StringCollection baseParameters)
		{
			foreach (string parameter in baseParameters)
			{
				this.m_baseParameters.Add(parameter);
			}
		}

		protected override string GetDeclaration()
		{
			string declare = this.Access.ToString().ToLower() + " " + this.Name + this.Parameters.DeclareParameters(ParameterType.NonDefinedParameters);

			if (this.m_baseParameters.Count > 0)
			{
				string[] baseParameters = new string[this.m_baseParameters.Count];
				this.m_baseParameters.CopyTo(baseParameters, 0);
				declare += " : base(" + String.Join(", ", baseParameters) + ")";
			}

			return declare;
		}
	}
}
