/*
 * Collects attribute declarations and renders them as bracketed lines. Add stores the raw text,
 * Text wraps each entry in square brackets where they are missing and pairs it with a newline, and
 * ToString joins those pieces into one string.
 */
using System;
using System.Collections.Specialized;
using System.Text;

namespace Sage.CodeBuilder
{
	public class Attributes
	{
		StringCollection m_attributeDeclaration = new System.Collections.Specialized.StringCollection();

		public Attributes()
		{
		}

		public bool HasAttributes
		{
			get { return m_attributeDeclaration.Count > 0; }
		}

		public void Add( string attributeDeclaration)
		{
			m_attributeDeclaration.Add(attributeDeclaration);
		}

		public StringCollection Text
		{
			get
			{
				StringCollection attributeLines = new StringCollection();
				for( int i = 0; i < m_attributeDeclaration.Count; i++)
				{
					StringBuilder attributeLine = new StringBuilder();

					// Brackets are added only when absent, so "Serializable" and "[Serializable]"
					// both render as "[Serializable]".
					if( !m_attributeDeclaration[i].StartsWith("["))
						attributeLine.Append("[");

					attributeLine.Append( m_attributeDeclaration[i]);

					if( ! m_attributeDeclaration[i].EndsWith("]") )
						attributeLine.Append("]");

					attributeLines.Add( attributeLine.ToString() );
					// Each attribute yields two entries, the line and then a separate newline.
					attributeLines.Add( Environment.NewLine);
				}

				return attributeLines;

			}
		}

		public override string ToString()
		{
			StringBuilder text = new StringBuilder();
			foreach( string line in this.Text)
			{
				text.Append( line);
			}

			return text.ToString();
		}

	}

}
