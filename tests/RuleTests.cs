/*
 * Checks single rules of element text. TextOf joins the GetElementText entries with no separator,
 * so line breaks come only from the newline entries the elements write, and no indentation is
 * added.
 */
using System;
using System.Linq;
using Sage.CodeBuilder;
using Xunit;

namespace Sage.CodeBuilder.Tests
{
	/// <summary>
	/// The rules that the jobs rest on.
	/// </summary>
	public class RuleTests
	{
		static DataType s_int = new DataType("int");

		static string TextOf(BaseSourceCodeElement element)
		{
			return String.Concat(element.GetElementText().Cast<string>());
		}

		[Fact]
		public void FieldBackedPropertyWritesTheAccessorsItsFlagsName()
		{
			// Accessors are generated from the field name: get returns this.m_count and set
			// assigns value.
			Assert.Equal("public int Count\n{\nget { return this.m_count; }\n}", TextOf(new PropertyElement("Count", AccessModifier.Public, "m_count", s_int, PropertyAccessorType.Get)));
			Assert.Equal("public int Count\n{\nset { this.m_count = value; }\n}", TextOf(new PropertyElement("Count", AccessModifier.Public, "m_count", s_int, PropertyAccessorType.Set)));
			// With both flags, get is written before set.
			Assert.Equal("public int Count\n{\nget { return this.m_count; }\nset { this.m_count = value; }\n}", TextOf(new PropertyElement("Count", AccessModifier.Public, "m_count", s_int, PropertyAccessorType.Get | PropertyAccessorType.Set)));
		}

		[Fact]
		public void OverrideWinsOverNew()
		{
			PropertyElement property = new PropertyElement("Count", AccessModifier.Public, "m_count", s_int, PropertyAccessorType.Get);
			property.SetRequiresNewKeyword();
			Assert.StartsWith("public new int Count", TextOf(property));

			// Marking as overriding after new replaces the new keyword, so only override shows.
			property.SetIsOverriding();
			Assert.StartsWith("public override int Count\n", TextOf(property));
		}

		[Fact]
		public void DefaultCommentsGoOnlyToPublicMembersWithoutOne()
		{
			ClassElement owner = new NamespaceUnit("Rules").CreateClass(AccessModifier.Public, "Owner");
			FieldElement commented = new FieldElement("Commented", AccessModifier.Public, s_int);
			commented.Comment.AddSummaryLine("Own words.");
			owner.Fields.Add(commented);
			// The private field gets no default comment, so its line follows Commented's directly.
			owner.Fields.Add(new FieldElement("m_hidden", AccessModifier.Private, s_int));
			MethodElement step = new MethodElement("Step", AccessModifier.Public, new DataType("void"));
			step.Parameters.Add(s_int, "size");
			owner.Methods.Add(step);

			string text = TextOf(owner);
			Assert.Contains("/// Own words.\n/// </summary>\npublic int Commented;\nprivate int m_hidden;\n", text);
			// Step has no comment, so its parameter gets the default description.
			Assert.Contains("/// <param name=\"size\">No description.</param>\npublic void Step(int size)\n", text);
		}

		[Fact]
		public void SecondBuildGivesTheSameText()
		{
			ClassElement outer = new NamespaceUnit("Rules").CreateClass(AccessModifier.Public, "Outer");
			outer.CreateNestedClass(AccessModifier.Public, "Inner");

			string first = TextOf(outer);
			// GetElementText rebuilds from scratch, so a second call must not repeat the nested
			// class or its comment.
			Assert.Equal(first, TextOf(outer));
			Assert.Contains("/// Generated class.\n/// </summary>\npublic partial class Inner\n", first);
		}

		[Fact]
		public void AttributesGetBracketsOnlyWhereMissing()
		{
			Attributes attributes = new Attributes();
			attributes.Add("Serializable");
			attributes.Add("[Obsolete]");
			// Brackets are added only where missing, and Text and ToString give the same lines.
			Assert.Equal("[Serializable]\n[Obsolete]\n", String.Concat(attributes.Text.Cast<string>()));
			Assert.Equal("[Serializable]\n[Obsolete]\n", attributes.ToString());
		}
	}
}
