using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// The parameters of a method, constructor or delegate.
	/// </summary>
	public class ParameterCollection
	{
		List<DataType> m_dataTypes = new List<DataType>();
		StringCollection m_names = new StringCollection();

		public void Add(DataType dataType, string name)
		{
			this.m_dataTypes.Add(dataType);
			this.m_names.Add(name);
		}

		public int Count
		{
			get { return this.m_names.Count; }
		}

		public string GetParamName(int index)
		{
			return this.m_names[index];
		}

		/// <summary>
		/// Returns the parameter list with its parentheses, e.g. "(object sender, System.EventArgs e)".
		/// </summary>
		public string DeclareParameters(ParameterType parameterType)
		{
			string[] declarations = new string[this.Count];
			for (int i = 0; i < this.Count; i++)
			{
				declarations[i] = this.m_dataTypes[i] + " " + this.m_names[i];
			}

			return "(" + String.Join(", ", declarations) + ")";
		}
	}
}
