/*
 * Composes a public Counter class with a private int field, a read-only Count property, a
 * constructor taking a start value and an Add method. It then writes the class's source to a file
 * and builds an instance to call Add on. A failed write or build prints a message and returns exit
 * code 1; success returns 0.
 */
using System;
using Sage.CodeBuilder;

namespace Example
{
	/// <summary>
	/// Composes a counter class, writes its source and runs it.
	/// </summary>
	class Program
	{
		static int Main(string[] args)
		{
			// With no argument, the source goes to Generated.cs in the working directory.
			string path = args.Length > 0 ? args[0] : "Generated.cs";
			DataType intType = new DataType("int");

			NamespaceUnit unit = new NamespaceUnit("Generated");
			ClassElement counter = unit.CreateClass(AccessModifier.Public, "Counter");

			FieldElement count = new FieldElement("m_count", AccessModifier.Private, intType);
			counter.Fields.Add(count);
			counter.Properties.Add(new PropertyElement("Count", AccessModifier.Public, count, PropertyAccessorType.Get));

			ConstructorElement constructor = new ConstructorElement("Counter", AccessModifier.Public, counter);
			constructor.Parameters.Add(intType, "start");
			constructor.BodyBlock.Add("this.m_count = start;");
			counter.Constructors.Add(constructor);

			MethodElement add = new MethodElement("Add", AccessModifier.Public, intType);
			add.Parameters.Add(intType, "step");
			add.BodyBlock.Add("this.m_count += step;");
			add.BodyBlock.Add("return this.m_count;");
			counter.Methods.Add(add);

			CSharpClassBuilder builder = new CSharpClassBuilder(unit);
			if (!builder.BuildToSourceCode(path))
			{
				Console.WriteLine("Could not write " + path);
				return 1;
			}

			Console.WriteLine("Wrote " + path);

			// 40 goes to the constructor as start, so Add(2) below returns 40 + 2 = 42.
			object instance = builder.BuildToObject("Generated", "Generated.Counter", 40);
			if (instance == null)
			{
				Console.WriteLine("Could not build Generated.Counter");
				return 1;
			}

			// Add is found by name through reflection, and the boxed 2 is its step argument.
			object result = instance.GetType().GetMethod("Add").Invoke(instance, new object[] { 2 });
			Console.WriteLine("new Counter(40).Add(2) = " + result);
			return 0;
		}
	}
}
