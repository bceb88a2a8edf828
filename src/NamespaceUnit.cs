using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// A namespace and the classes declared in it; the unit that CSharpClassBuilder builds.
	/// </summary>
	public class NamespaceUnit
	{
		string m_namespace;
		List<ClassElement> m_classes = new List<ClassElement>();

		public NamespaceUnit(string namespaceName)
		{
			this.m_namespace = namespaceName;
		}

		public string Namespace
		{
			get { return this.m_namespace; }
		}

		public ClassElement CreateClass(AccessModifier accessModifier, string className)
		{
			return this.CreateClass(accessModifier, className, null);
		}

		public ClassElement CreateClass(AccessModifier accessModifier, string className, StringCollection baseParameterList)
		{
			ClassElement newClass = new ClassElement(this, accessModifier, className, baseParameterList);
			this.m_classes.Add(newClass);
			return newClass;
		}

		/// <summary>
		/// Builds the namespace and every class in it, a blank line between classes.
		/// </summary>
		public string[] BuildUnit()
		{
			List<string> fragments = new List<string>();
			fragments.Add("namespace " + this.Namespace);
			fragments.Add(Environment.NewLine);
			fragments.Add("{");
			fragments.Add(Environment.NewLine);

			for (int i = 0; i < this.m_classes.Count; i++)
			{
				if (i > 0)
				{
					fragments.Add(Environment.NewLine);
				}

				foreach (string entry in this.m_classes[i].GetElementText())
				{
					fragments.Add(entry);
				}

				fragments.Add(Environment.NewLine);
			}

			fragments.Add("}");
			fragments.Add(Environment.NewLine);
			return fragments.ToArray();
		}
	}
}
