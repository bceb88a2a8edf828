using System;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// Lines of source written as they are, such as a method body or an accessor.
	/// </summary>
	public class SourceBlock
	{
		StringCollection m_lines = new StringCollection();

		public void Add(string line)
		{
			this.m_lines.Add(line);
		}

		public int Count
		{
			get { return this.m_lines.Count; }
		}

		/// <summary>
		/// The lines, each followed by a newline entry.
		/// </summary>
		public StringCollection Text
		{
			get
			{
				StringCollection block = new StringCollection();
				foreach (string line in this.m_lines)
				{
					block.Add(line);
					block.Add(Environment.NewLine);
				}

				return block;
			}
		}
	}
}
