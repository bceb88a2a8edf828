using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Contains the description (declaration) for a class.  Defines a base constructor
	///  and all descendant (child) constructors.
	/// </summary>
	public class ClassElement : BaseSourceCodeElement
	{
        private StringCollection m_inheritanceTypes = new StringCollection();
        private SourceCodeElementCollection<ConstructorElement> m_constructors = new SourceCodeElementCollection<ConstructorElement>();
        private SourceCodeElementCollection<MethodElement> m_methods = new SourceCodeElementCollection<MethodElement>();
        private SourceCodeElementCollection<FieldElement> m_fields = new SourceCodeElementCollection<FieldElement>();
        private SourceCodeElementCollection<DelegateElement> m_delegates = new SourceCodeElementCollection<DelegateElement>();
        private SourceCodeElementCollection<EventElement> m_events = new SourceCodeElementCollection<EventElement>();
        private SourceCodeElementCollection<PropertyElement> m_properties = new SourceCodeElementCollection<PropertyElement>();
        private SourceCodeElementCollection<IndexerElement> m_indexers = new SourceCodeElementCollection<IndexerElement>();
        private SourceCodeElementCollection<ClassElement> m_nestedClasses = new SourceCodeElementCollection<ClassElement>();
        private ConstructorElement m_defaultConstructor;
        private NamespaceUnit m_namespaceUnit;
		private ClassElement m_parentNestedClass = null;

		internal ClassElement(NamespaceUnit namespaceUnit, AccessModifier accessModifier, string className)
            : this(namespaceUnit, accessModifier, className, (StringCollection)null)
        {
        }

		internal ClassElement(NamespaceUnit namespaceUnit, AccessModifier accessModifier, string className, ClassElement parentNestedClass)
			: this(namespaceUnit, accessModifier, className, null, parentNestedClass)
        {
        }

		internal ClassElement(NamespaceUnit namespaceUnit, AccessModifier accessModifier, string className, StringCollection baseParameterList)
			: this(namespaceUnit, accessModifier, className, baseParameterList, null)
		{
		}

		internal ClassElement(NamespaceUnit namespaceUnit, AccessModifier accessModifier, string className, StringCollection baseParameterList, ClassElement parentNestedClass)
			: base(className, accessModifier)
		{
			this.m_namespaceUnit = namespaceUnit;
			this.m_parentNestedClass = parentNestedClass;

			// m_defaultConstructor must be set before class data type because class data type
			//  utlizes this constructor element
			this.m_defaultConstructor = new ConstructorElement(className, accessModifier, this);
			if (baseParameterList != null)
			{
				this.m_defaultConstructor.AddDerivedBaseParameters(baseParameterList);
			}

			// Add the basic default constructor.
			this.Constructors.Add(this.m_defaultConstructor);
			// Subscribing after the default constructor is added means only nested classes added
			// later receive this class as parent.
			m_nestedClasses.SourceCodeElementAdded += new SourceCodeElementCollection<ClassElement>.SourceCodeElementAddedHandler(NestedClasses_SourceCodeElementAdded);
		}

		void NestedClasses_SourceCodeElementAdded(object sender, ElementAddedEventArgs<ClassElement> e)
		{
			e.AddedItem.SetParentNestedClass(this);
		}

		internal void SetParentNestedClass(ClassElement parentNestedClass)
		{
			// Copying the parent's namespace unit keeps ClassDataType right for classes created
			// without one.
			this.m_parentNestedClass = parentNestedClass;
			this.m_namespaceUnit = parentNestedClass.m_namespaceUnit;

			// need to iterate through all of these nested classes and also set the TypeReference because the
			// m_parentNestedClass may not be set at the time they were created but the request to create a TypeReference
			// may result in non-fully defined type name.
			foreach (ClassElement innerNestedClass in this.NestedClasses)
			{
				innerNestedClass.SetParentNestedClass(this);
			}
		}

		internal bool IsNestedClass
		{
			get { return m_parentNestedClass != null; }
		}

		/// <summary>
		/// Mutator for setting the Namespace Unit.  Done in cases where the
		///  class is instantiated in a context that does not have access to
		///  a NamespaceUnit.
		/// </summary>
		public void SetNamespaceUnit(NamespaceUnit namespaceUnit)
		{
			this.m_namespaceUnit = namespaceUnit;
		}

		/// <summary>
		/// Returns the fully defined data type of this class for inclusion in other TypeReference objects.
		/// </summary>
		public DataType ClassDataType
		{
			get
			{
				if (this.m_parentNestedClass == null)
				{
					// A top-level class with no namespace unit throws here; SetNamespaceUnit must
					// be called first.
					return new DataType(String.Format("{0}.{1}", this.m_namespaceUnit.Namespace, this.Name));
				}
				else
				{
					return new DataType(this.m_parentNestedClass.ClassDataType.FullyDefinedType + "." + this.Name);
				}
			}
		}

		/// <summary>
		/// Returns whether or not this class element declares an inheritance from the specified type, t.
		/// </summary>
		public bool DoesInheritFrom(Type t)
		{
			// Matching is by exact string, so types added by a name other than FullName are not
			// found.
			return this.m_inheritanceTypes.Contains(t.FullName);
		}

		public SourceCodeElementCollection<ConstructorElement> Constructors
		{
			get { return m_constructors; }
		}

		public SourceCodeElementCollection<MethodElement> Methods
		{
			get { return m_methods; }
		}

		public SourceCodeElementCollection<FieldElement> Fields
		{
			get { return m_fields; }
		}

		public SourceCodeElementCollection<DelegateElement> Delegates
		{
			get { return this.m_delegates; }
		}

		public SourceCodeElementCollection<EventElement> Events
		{
			get { return this.m_events; }
		}

		public SourceCodeElementCollection<PropertyElement> Properties
		{
			get { return this.m_properties; }
		}

		public SourceCodeElementCollection<IndexerElement> Indexers
		{
			get { return this.m_indexers; }
		}

		public SourceCodeElementCollection<ClassElement> NestedClasses
		{
			get { return this.m_nestedClasses; }
		}

		public ClassElement CreateNestedClass(AccessModifier accessModifier, string className)
		{
			ClassElement newNestedClass = new ClassElement(this.m_namespaceUnit, accessModifier, className, this);
			this.NestedClasses.Add(newNestedClass);
			return newNestedClass;
		}

		public ClassElement CreateNestedClass(AccessModifier accessModifier, string className, StringCollection baseParameterList)
		{
			ClassElement newNestedClass = new ClassElement(this.m_namespaceUnit, accessModifier, className, baseParameterList, this);
			this.NestedClasses.Add(newNestedClass);
			return newNestedClass;
		}

		// Default constructor is read only 
		public ConstructorElement DefaultConstructor
		{
			get { return this.m_defaultConstructor; }
		}


		/// <summary>
		/// Adds an inheritance type (class or interface), so that we can inherit from it.
		/// Only one base class, can be inherited.  When inheriting from more than one
		/// type, only one of the types can be a class, all others should be interfaces.
		/// </summary>
		/// <param name="t">The class or interface to inherit from.</param>
		public void AddInheritanceType(System.Type t)
		{
			this.AddInheritanceType(t.FullName);
		}

		public void AddInheritanceType(string type)
		{
			// Duplicates are ignored; order of addition is kept, and C# needs any base class
			// listed before interfaces.
			if (!this.m_inheritanceTypes.Contains(type))
			{
				this.m_inheritanceTypes.Add(type);
			}
		}

		private List<BaseSourceCodeElement> getTotalElements()
		{
			List<BaseSourceCodeElement> elements = new List<BaseSourceCodeElement>();

			// Delegates
			foreach (BaseSourceCodeElement element in this.Delegates)
			{
				// Default comments are added only to public elements without one, and mutate the
				// element, so a second build leaves them alone.
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					element.Comment.AddSummaryLine(Strings.DefaultDelegateComment);
					element.Comment.AddCommentParameter("sender", Strings.DefaultDelegateObjSenderComment);
					element.Comment.AddCommentParameter("e", Strings.DefaultDelegateEventComment);
				}

				elements.Add(element);
			}

			// Events
			foreach (BaseSourceCodeElement element in this.Events)
			{
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					element.Comment.AddSummaryLine(Strings.DefaultEventComment);
				}

				elements.Add(element);
			}

			// Fields
			foreach (BaseSourceCodeElement element in this.Fields)
			{
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					element.Comment.AddSummaryLine(Strings.DefaultFieldComment);
				}

				elements.Add(element);
			}


			// Indexers
			foreach (BaseSourceCodeElement element in this.Indexers)
			{
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					element.Comment.AddSummaryLine(Strings.DefaultIndexerComment);
				}

				elements.Add(element);
			}

			// Properties
			foreach (PropertyElement element in this.Properties)
			{
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					// Only a get-only property gets the getter comment; Set and Get | Set both get
					// the setter comment.
					if (element.PropertyAccessor == PropertyAccessorType.Get)
					{
						element.Comment.AddSummaryLine(Strings.DefaultGetterComment);
					}
					else
					{
						element.Comment.AddSummaryLine(Strings.DefaultSetterComment);
					}
				}

				elements.Add(element);
			}

			// Methods
			foreach (BaseSourceCodeElement element in this.Methods)
			{
				if (!element.Comment.HasComment && element.Access == AccessModifier.Public)
				{
					element.Comment.AddSummaryLine(Strings.DefaultDescription);

					for (int i = 0; i < element.Parameters.Count; i++)
					{
						string name = element.Parameters.GetParamName(i);
						element.Comment.AddCommentParameter(name, Strings.DefaultDescription);
					}

				}

				elements.Add(element);
			}

			// NestedClasses
			foreach (BaseSourceCodeElement element in this.NestedClasses)
			{
				elements.Add(element);
			}

			return elements;
		}

		/// <summary>
		/// Defines a class
		/// </summary>
		protected override void BuildElement()
		{
			if (!this.Comment.HasComment)
			{
				this.Comment.AddSummaryLine(Strings.DefaultClassComment);
			}

			// A nested class skips its comment and attributes here; the enclosing class writes
			// them through addElementToDocument.
			if (this.IsNestedClass == false)
			{
				this.AddSourceBlock(this.Comment.Text);

				if (this.Attributes.HasAttributes)
				{
					this.AddSourceBlock(this.Attributes.Text);
				}
			}

			// Class declaration
			string classLine = String.Format("{0} partial class {1}", this.Access.ToString().ToLower(), this.DefaultConstructor.Name);

			// inheritance
			if (m_inheritanceTypes.Count > 0)
			{
				classLine += " :";
				for (int i = 0; i < m_inheritanceTypes.Count; i++)
				{
					classLine += " " + this.m_inheritanceTypes[i];

					if (i + 1 < m_inheritanceTypes.Count)
					{
						classLine += ",";
					}
				}
			}

			this.AddSourceLine(classLine, false);
			this.OpenCurlyBraces(true, true);

			List<BaseSourceCodeElement> totalElements = this.getTotalElements();

			// Delegates, events and fields are written before constructors and removed from the
			// list so they are not written twice.
			this.addElementsToDocument(this.Delegates.ToArray(), totalElements);
			this.addElementsToDocument(this.Events.ToArray(), totalElements);
			this.addElementsToDocument(this.Fields.ToArray(), totalElements);

			this.AddNewline();

			for (int i = 0; i < this.Constructors.Count; i++)
			{
				this.addElementToDocument(this.Constructors[i]);

				// A blank line follows a constructor only when more members follow, so the closing
				// brace is not preceded by one.
				if (i + 1 < this.Constructors.Count || totalElements.Count > 0)
				{
					this.AddNewline();
				}
			}

			for (int i = 0; i < totalElements.Count; i++)
			{
				if (i > 0)
				{
					this.AddNewline();
				}

				this.addElementToDocument(totalElements[i]);
			}

			this.CloseCurlyBraces(false, false);
		}

		private void addElementsToDocument(BaseSourceCodeElement[] elements, List<BaseSourceCodeElement> totalElements)
		{
			if (elements == null || elements.Length == 0)
			{
				return;
			}

			foreach (BaseSourceCodeElement element in elements)
			{
				this.addElementToDocument(element);
				totalElements.Remove(element);
			}
		}

		private void addElementToDocument(BaseSourceCodeElement element)
		{
			// Built first, so a comment that the build adds (a nested class's default) is written
			// on the first build too.
			System.Collections.Specialized.StringCollection code = element.GetElementText();

			if (!String.IsNullOrEmpty(element.Region))
			{
				this.AddSourceLine("#region " + element.Region, true);
				this.AddNewline();
			}

			if (element.Comment.HasComment)
			{
				this.AddSourceBlock(element.Comment.Text);
			}

			if (element.Attributes.HasAttributes)
			{
				this.AddSourceBlock(element.Attributes.Text);
			}

			for (int i = 0; i < code.Count; i++)
			{
				this.AddSourceLine(code[i], false);
			}

			// GetElementText must return at least one line; an empty collection throws on the
			// index.
			if (!code[code.Count - 1].EndsWith(Environment.NewLine))
			{
				this.AddNewline();
			}

			if (!String.IsNullOrEmpty(element.Region))
			{
				this.AddNewline();
				this.AddSourceLine("#endregion", true);
			}
		}
	}
}
