/*
 * Describes a property and writes its declaration: access, an optional override or new modifier,
 * type and name, then a braced body. When a backing field name is set, the body is generated as
 * one-line get and/or set accessors chosen by the accessor flags. Otherwise the caller-supplied
 * getter and setter source blocks are copied in as given. The first constructor leaves the field
 * name unset, so those properties always take the source-block path.
 */
using System;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining a property / accessor
	/// </summary>
	public class PropertyElement : BaseSourceCodeElement
	{
		/// <summary>
		/// Name of the backing field; null or empty selects the source-block body in BuildElement.
		/// </summary>
		string m_propertyFieldName;
		DataType m_propertyFieldDataType;
		/// <summary>
		/// Tested bitwise, so a combined value such as Get | Set (1 | 2 = 3) passes both tests and
		/// yields both accessors.
		/// </summary>
		PropertyAccessorType m_propertyAccessor;
		bool m_isOverriding = false;
		bool m_requiresNewKeyword = false;
		/// <summary>
		/// Both blocks start empty and can be replaced through GetterBlock and SetterBlock; they
		/// are used only when no field name is set.
		/// </summary>
		SourceBlock m_getterSourceBlock = new SourceBlock();
		SourceBlock m_setterSourceBlock = new SourceBlock();

		public PropertyElement(string propertyName, AccessModifier accessModifier, DataType propertyFieldDataType)
			: base(propertyName, accessModifier)
		{
			this.m_propertyFieldDataType = propertyFieldDataType;
		}

		/// <summary>
		/// Takes the field's name and type from an existing field element, so that element must not
		/// be null.
		/// </summary>
		public PropertyElement(string propertyName, AccessModifier accessModifier, FieldElement propertyFieldElement, PropertyAccessorType propertyAccessor)
			: this(propertyName, accessModifier, propertyFieldElement.Name, propertyFieldElement.DataType, propertyAccessor)
		{
		}

		public PropertyElement(string propertyName, AccessModifier accessModifier, string propertyFieldName, DataType propertyFieldDataType, PropertyAccessorType propertyAccessor)
			: this(propertyName, accessModifier, propertyFieldName, propertyFieldDataType, propertyAccessor, false)
		{
		}

		public PropertyElement(string propertyName, AccessModifier accessModifier, string propertyFieldName, DataType propertyFieldDataType, PropertyAccessorType propertyAccessor, bool isOverriding)
			: base(propertyName, accessModifier)
		{
			this.m_propertyFieldName = propertyFieldName;
			this.m_propertyFieldDataType = propertyFieldDataType;
			this.m_propertyAccessor = propertyAccessor;
			this.m_isOverriding = isOverriding;
		}

		/// <summary>
		/// Signifies the the 'new' keyword is required for this property element
		/// </summary>
		public void SetRequiresNewKeyword()
		{
			this.m_requiresNewKeyword = true;
		}

		public void SetIsOverriding()
		{
			this.m_isOverriding = true;
		}

		public SourceBlock GetterBlock
		{
			get { return m_getterSourceBlock; }
			set { m_getterSourceBlock = value; }
		}

		public SourceBlock SetterBlock
		{
			get { return m_setterSourceBlock; }
			set { m_setterSourceBlock = value; }
		}

		public string PropertyFieldName
		{
			get { return m_propertyFieldName; }
		}

		public PropertyAccessorType PropertyAccessor
		{
			get { return m_propertyAccessor; }
		}

		/// <summary>
		/// Defines the accessors for this property
		/// </summary>
		protected override void BuildElement()
		{
			this.AddSourceFragment(this.Access.ToString().ToLower(), true);

			// Override takes precedence: if both flags are set, only " override" is written.
			if (this.m_isOverriding)
			{
				this.AddSourceFragment(" override", false);
			}
			else if (this.m_requiresNewKeyword)
			{
				this.AddSourceFragment(" new", false);
			}

			this.AddSourceFragment(" " + m_propertyFieldDataType + " " + this.Name, false);
			this.OpenCurlyBraces(true, true);

			if (!String.IsNullOrEmpty(this.PropertyFieldName))	// No source block for accessors, build from property field
			{
				// Records whether a getter was written, so a newline separates it from the setter
				// only when both exist.
				bool gettersDefined = false;

				// The following will build {get; return this.PropertyFieldName; } setter {value->this.PropertyFieldName} and
				//  keep each one on separate lines joined by a new line.
				if ((this.PropertyAccessor & PropertyAccessorType.Get) == PropertyAccessorType.Get)
				{
					this.AddSourceLine("get { return this." + PropertyFieldName + "; }", false);
					gettersDefined = true;
				}

				if ((this.PropertyAccessor & PropertyAccessorType.Set) == PropertyAccessorType.Set)
				{
					if (gettersDefined)
					{
						this.AddNewline();
					}

					this.AddSourceLine("set { this." + PropertyFieldName + " = value; }", false);
				}

				this.CloseCurlyBraces(true, false);
			}
			else
			{
				// Null or empty blocks are skipped, so with neither block the property body is
				// just the braces.
				if (this.m_getterSourceBlock != null && this.m_getterSourceBlock.Count > 0)
				{
					this.AddSourceBlock(this.m_getterSourceBlock.Text);
				}

				if (this.m_setterSourceBlock != null && this.m_setterSourceBlock.Count > 0)
				{
					this.AddSourceBlock(this.m_setterSourceBlock.Text);
				}

				this.CloseCurlyBraces(false, false);
			}
		}
	}
}
