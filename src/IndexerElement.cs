namespace Sage.CodeBuilder
{
	/// <summary>
	/// Class for defining an indexer, e.g. "public int this[int index]", whose accessors are
	///  given as GetterBlock and SetterBlock.
	/// </summary>
	public class IndexerElement : PropertyElement
	{
		public IndexerElement(AccessModifier accessModifier, DataType indexerDataType, DataType indexDataType, string indexName)
			: base("this[" + indexDataType + " " + indexName + "]", accessModifier, indexerDataType)
		{
		}
	}
}
