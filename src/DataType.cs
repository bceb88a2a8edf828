namespace Sage.CodeBuilder
{
	/// <summary>
	/// A type as it is written into source, e.g. "int" or "System.EventArgs".
	/// </summary>
	public class DataType
	{
		string m_fullyDefinedType;

		public DataType(string fullyDefinedType)
		{
			this.m_fullyDefinedType = fullyDefinedType;
		}

		public string FullyDefinedType
		{
			get { return this.m_fullyDefinedType; }
		}

		public override string ToString()
		{
			return this.m_fullyDefinedType;
		}
	}
}
