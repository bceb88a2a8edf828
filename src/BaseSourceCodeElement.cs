using System;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Base of every source code element: holds its name, access, comment, attributes,
	///  region and parameters, and the text that BuildElement writes.
	/// </summary>
	public abstract class BaseSourceCodeElement
	{
		string m_name;
		AccessModifier m_access;
		Comment m_comment = new Comment();
		Attributes m_attributes = new Attributes();
		string m_region = String.Empty;
		ParameterCollection m_parameters = new ParameterCollection();
		StringCollection m_elementText = new StringCollection();

		protected BaseSourceCodeElement(string name, AccessModifier access)
		{
			this.m_name = name;
			this.m_access = access;
		}

		public string Name
		{
			get { return this.m_name; }
		}

		public AccessModifier Access
		{
			get { return this.m_access; }
		}

		public Comment Comment
		{
			get { return this.m_comment; }
		}

		public Attributes Attributes
		{
			get { return this.m_attributes; }
		}

		/// <summary>
		/// The name of the region that encloses this element; empty means no region.
		/// </summary>
		public string Region
		{
			get { return this.m_region; }
			set { this.m_region = value; }
		}

		public ParameterCollection Parameters
		{
			get { return this.m_parameters; }
		}

		/// <summary>
		/// Builds the element's text anew, so every call gives the element as it is now.
		/// </summary>
		public StringCollection GetElementText()
		{
			this.m_elementText = new StringCollection();
			this.BuildElement();
			return this.m_elementText;
		}

		/// <summary>
		/// Writes the element's text through the protected helpers below.
		/// </summary>
		protected abstract void BuildElement();

		protected void AddSourceLine(string line, bool newline)
		{
			this.m_elementText.Add(line);

			if (newline)
			{
				this.AddNewline();
			}
		}

		/// <summary>
		/// Adds text to the current line; a fragment that starts a line begins a new entry.
		/// </summary>
		protected void AddSourceFragment(string fragment, bool startsLine)
		{
			if (startsLine || this.m_elementText.Count == 0)
			{
				this.m_elementText.Add(fragment);
			}
			else
			{
				this.m_elementText[this.m_elementText.Count - 1] += fragment;
			}
		}

		protected void AddSourceBlock(StringCollection block)
		{
			foreach (string entry in block)
			{
				this.m_elementText.Add(entry);
			}
		}

		protected void AddNewline()
		{
			this.m_elementText.Add(Environment.NewLine);
		}

		protected void OpenCurlyBraces(bool newlineBefore, bool newlineAfter)
		{
			this.addCurlyBrace("{", newlineBefore, newlineAfter);
		}

		protected void CloseCurlyBraces(bool newlineBefore, bool newlineAfter)
		{
			this.addCurlyBrace("}", newlineBefore, newlineAfter);
		}

		private void addCurlyBrace(string brace, bool newlineBefore, bool newlineAfter)
		{
			if (newlineBefore)
			{
				this.AddNewline();
			}

			this.AddSourceLine(brace, newlineAfter);
		}
	}
}
