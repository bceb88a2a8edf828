/*
 * Collects summary and parameter lines and renders them as "/// " lines, each followed by its own
 * newline entry. Text wraps the summary lines in summary tags even when none were added, then
 * writes the param tags after them.
 */
using System;
using System.Collections.Specialized;

namespace Sage.CodeBuilder
{
	/// <summary>
	/// The XML documentation comment of a source code element.
	/// </summary>
	public class Comment
	{
		StringCollection m_summaryLines = new StringCollection();
		StringCollection m_parameterLines = new StringCollection();

		public bool HasComment
		{
			get { return this.m_summaryLines.Count > 0 || this.m_parameterLines.Count > 0; }
		}

		public void AddSummaryLine(string line)
		{
			this.m_summaryLines.Add(line);
		}

		public void AddCommentParameter(string name, string description)
		{
			// Parameters are kept as finished param tags, written in the order they were added.
			this.m_parameterLines.Add(String.Format("<param name=\"{0}\">{1}</param>", name, description));
		}

		/// <summary>
		/// The comment lines, each followed by a newline entry.
		/// </summary>
		public StringCollection Text
		{
			get
			{
				StringCollection comment = new StringCollection();
				this.addLine(comment, "<summary>");

				foreach (string line in this.m_summaryLines)
				{
					this.addLine(comment, line);
				}

				this.addLine(comment, "</summary>");

				foreach (string line in this.m_parameterLines)
				{
					this.addLine(comment, line);
				}

				return comment;
			}
		}

		private void addLine(StringCollection comment, string line)
		{
			comment.Add("/// " + line);
			// The newline is a separate entry, matching how elements add their own line breaks.
			comment.Add(Environment.NewLine);
		}
	}
}
