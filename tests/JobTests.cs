/*
 * Runs the library end to end: CreateShapesUnit composes a Shapes namespace using every kind of
 * element, and each test hands a unit to CSharpClassBuilder. The tests then check the written
 * source, the compiled assembly or a created object. Compiling relies on CSharpCodeProvider, and
 * each test builds its own unit.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using Microsoft.CSharp;
using Sage.CodeBuilder;
using Xunit;

namespace Sage.CodeBuilder.Tests
{
	/// <summary>
	/// One test a job, each run as a user of the library would.
	/// </summary>
	public class JobTests
	{
		static DataType s_int = new DataType("int");

		/// <summary>
		/// A unit that uses every kind of element: a Shape that is an Exception and an ICloneable.
		/// </summary>
		public static NamespaceUnit CreateShapesUnit()
		{
			NamespaceUnit unit = new NamespaceUnit("Shapes");
			// The literal keeps its quotes because base parameters are written into source as they
			// stand.
			ClassElement shape = unit.CreateClass(AccessModifier.Public, "Shape", new StringCollection { "\"no sides\"" });
			// Shape derives from Exception and implements ICloneable; the written header lists
			// them in this order.
			shape.AddInheritanceType(typeof(Exception));
			shape.AddInheritanceType(typeof(ICloneable));
			shape.Attributes.Add("System.Serializable");
			shape.Comment.AddSummaryLine("A shape with sides.");

			DelegateElement resized = new DelegateElement("ResizedHandler", new DataType("void"));
			resized.Parameters.Add(new DataType("object"), "sender");
			resized.Parameters.Add(new DataType("System.EventArgs"), "e");
			shape.Delegates.Add(resized);
			// The event is typed by the delegate element declared just above.
			shape.Events.Add(new EventElement("Resized", AccessModifier.Public, resized));

			FieldElement sides = new FieldElement("m_sides", AccessModifier.Private, s_int);
			shape.Fields.Add(sides);
			// These properties share m_sides: the first has both accessors and the second only
			// get, while the third names the field by string with its type and has only set.
			shape.Properties.Add(new PropertyElement("Sides", AccessModifier.Public, sides, PropertyAccessorType.Get | PropertyAccessorType.Set));
			shape.Properties.Add(new PropertyElement("SidesRead", AccessModifier.Public, sides, PropertyAccessorType.Get));
			shape.Properties.Add(new PropertyElement("SidesWrite", AccessModifier.Public, "m_sides", s_int, PropertyAccessorType.Set));

			PropertyElement message = new PropertyElement("Message", AccessModifier.Public, new DataType("string"));
			message.GetterBlock.Add("get { return \"shape\"; }");
			// Message overrides Exception.Message, so its getter is given as raw text and the
			// property is marked as overriding.
			message.SetIsOverriding();
			shape.Properties.Add(message);

			PropertyElement data = new PropertyElement("Data", AccessModifier.Public, new DataType("System.Collections.IDictionary"));
			data.GetterBlock.Add("get { return null; }");
			// Data hides Exception.Data with new instead of overriding it.
			data.SetRequiresNewKeyword();
			shape.Properties.Add(data);

			ConstructorElement constructor = new ConstructorElement("Shape", AccessModifier.Public, shape);
			constructor.Parameters.Add(s_int, "sides");
			// Written as ": base(\"sided\")", which calls the Exception(string) constructor.
			constructor.AddDerivedBaseParameters(new StringCollection { "\"sided\"" });
			constructor.BodyBlock.Add("this.m_sides = sides;");
			shape.Constructors.Add(constructor);

			MethodElement grow = new MethodElement("Grow", AccessModifier.Public, s_int);
			grow.Parameters.Add(s_int, "step");
			grow.BodyBlock.Add("this.m_sides += step;");
			grow.BodyBlock.Add("return this.m_sides;");
			shape.Methods.Add(grow);

			MethodElement clone = new MethodElement("Clone", AccessModifier.Public, new DataType("object"));
			clone.BodyBlock.Add("return this.MemberwiseClone();");
			// The source test looks for this region as "#region ICloneable".
			clone.Region = "ICloneable";
			shape.Methods.Add(clone);

			IndexerElement corner = new IndexerElement(AccessModifier.Public, s_int, s_int, "index");
			// The getter returns index times m_sides, so with 5 sides index 3 gives 15.
			corner.GetterBlock.Add("get { return index * this.m_sides; }");
			corner.SetterBlock.Add("set { this.m_sides = value; }");
			shape.Indexers.Add(corner);

			// Compiled, the nested class is found by reflection as Shapes.Shape+Side.
			ClassElement side = shape.CreateNestedClass(AccessModifier.Public, "Side");
			side.Fields.Add(new FieldElement("Length", AccessModifier.Public, s_int));
			return unit;
		}

		[Fact]
		public void BuildToSourceCodeWritesIndentedSourceThatCompiles()
		{
			// A new GUID in the name keeps repeated runs from sharing a file.
			string path = Path.Combine(Path.GetTempPath(), "Shapes" + Guid.NewGuid().ToString("N") + ".cs");
			CSharpClassBuilder builder = new CSharpClassBuilder(CreateShapesUnit());

			Assert.True(builder.BuildToSourceCode(path));
			string source = File.ReadAllText(path);
			// Compiles the written file in memory, and the file is deleted before the asserts run.
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromFile(new CompilerParameters { GenerateInMemory = true }, path);
			File.Delete(path);

			Assert.False(results.Errors.HasErrors);
			// One tab per open brace: the class at depth 1 inside the namespace, members at 2,
			// body lines at 3.
			Assert.Contains("\t[System.Serializable]\n\tpublic partial class Shape : System.Exception, System.ICloneable\n\t{\n", source);
			Assert.Contains("\t\tpublic Shape(int sides) : base(\"sided\")\n\t\t{\n\t\t\tthis.m_sides = sides;\n\t\t}\n", source);
			Assert.Contains("\t\t#region ICloneable\n", source);
			// A folder under a file path cannot exist, so BuildToSourceCode is expected to return
			// false rather than throw.
			Assert.False(builder.BuildToSourceCode(Path.Combine(path, "missing", "Shapes.cs")));
		}

		[Fact]
		public void BuildToAssemblyCompilesTheUnitOrReportsFailure()
		{
			bool status;
			// status reports whether compilation succeeded; a null assembly goes with false.
			Assembly assembly = new CSharpClassBuilder(CreateShapesUnit()).BuildToAssembly("ShapesAssembly", out status);
			Assert.True(status);
			Assert.NotNull(assembly.GetType("Shapes.Shape+Side"));

			NamespaceUnit unit = new NamespaceUnit("Drawn");
			ClassElement drawn = unit.CreateClass(AccessModifier.Public, "Drawn");
			drawn.Fields.Add(new FieldElement("m_point", AccessModifier.Private, new DataType("System.Drawing.Point")));
			CSharpClassBuilder builder = new CSharpClassBuilder(unit);

			// Point needs System.Drawing.dll, so without that reference the build fails; after
			// AddAssemblyReference the same builder compiles.
			Assert.Null(builder.BuildToAssembly("DrawnWithout", out status));
			Assert.False(status);
			builder.AddAssemblyReference("System.Drawing.dll");
			Assert.NotNull(builder.BuildToAssembly("DrawnWith", out status).GetType("Drawn.Drawn"));
			Assert.True(status);
		}

		[Fact]
		public void BuildToObjectRunsTheMatchingConstructor()
		{
			NamespaceUnit unit = CreateShapesUnit();
			// An internal class compiles, but BuildToObject is expected to return null for it,
			// just as for a missing class.
			unit.CreateClass(AccessModifier.Internal, "Hidden");
			CSharpClassBuilder builder = new CSharpClassBuilder(unit);

			object shape = builder.BuildToObject("ShapesObject", "Shapes.Shape", 5);
			Assert.Equal(5, shape.GetType().GetProperty("Sides").GetValue(shape));
			// C# indexers appear to reflection as the property Item, here 3 * 5 = 15.
			Assert.Equal(15, shape.GetType().GetProperty("Item").GetValue(shape, new object[] { 3 }));
			Assert.Null(builder.BuildToObject("ShapesMissing", "Shapes.Circle"));
			Assert.Null(builder.BuildToObject("ShapesHidden", "Shapes.Hidden"));
		}

		[Fact]
		public void ClassDataTypeNamesClassesForOtherClasses()
		{
			NamespaceUnit unit = CreateShapesUnit();
			ClassElement outer = unit.CreateClass(AccessModifier.Public, "Outer");
			ClassElement inner = outer.CreateNestedClass(AccessModifier.Public, "Inner");
			ClassElement user = unit.CreateClass(AccessModifier.Public, "User");
			// The field's type comes from the nested class's full name.
			user.Fields.Add(new FieldElement("m_inner", AccessModifier.Private, inner.ClassDataType));
			user.AddInheritanceType(typeof(EventArgs));
			// The base type is added once by Type and once by string.
			inner.AddInheritanceType("global::System.EventArgs");

			// ClassDataType joins namespace and nesting path with dots, not the + form reflection
			// uses.
			Assert.Equal("Shapes.Outer", outer.ClassDataType.FullyDefinedType);
			Assert.Equal("Shapes.Outer.Inner", inner.ClassDataType.FullyDefinedType);
			Assert.True(user.DoesInheritFrom(typeof(EventArgs)));
			// DoesInheritFrom is expected true only for inheritance added through a Type, not
			// through a string.
			Assert.False(inner.DoesInheritFrom(typeof(EventArgs)));

			bool status;
			// The whole unit must still compile with the string base and the cross-class field
			// type.
			new CSharpClassBuilder(unit).BuildToAssembly("ShapesUser", out status);
			Assert.True(status);
		}
	}
}
