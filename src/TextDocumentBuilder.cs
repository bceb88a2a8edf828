using System;
using System.IO;
using System.Text;

namespace Sage.StringUtility
{
	/// <summary>
	/// Collects the fragments of a text document and indents its lines by brace depth.
	/// </summary>
	public class TextDocumentBuilder
	{
		StringBuilder m_document = new StringBuilder();

		public void Clear()
		{
			this.m_document.Length = 0;
		}

		public void Write(string fragment)
		{
			this.m_document.Append(fragment);
		}

		/// <summary>
		/// Returns the document with each line indented by one tab per open brace; a line that
		///  starts with a closing brace takes one tab less, and blank lines stay empty.
		/// </summary>
		public string GetDocumentText()
		{
			string[] lines = this.m_document.ToString().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.None);
			StringBuilder text = new StringBuilder();
			int depth = 0;

			for (int i = 0; i < lines.Length; i++)
			{
				string line = lines[i].Trim();
				if (line.Length > 0)
				{
					int indent = line.StartsWith("}") ? depth - 1 : depth;
					text.Append('\t', Math.Max(indent, 0));
					text.Append(line);
					depth += line.Split('{').Length - line.Split('}').Length;
				}

				if (i + 1 < lines.Length)
				{
					text.Append(Environment.NewLine);
				}
			}

			return text.ToString();
		}

		/// <summary>
		/// Writes the document to a file; false when the file cannot be written.
		/// </summary>
		public bool SaveDocument(string path)
		{
			try
			{
				File.WriteAllText(path, this.GetDocumentText());
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
