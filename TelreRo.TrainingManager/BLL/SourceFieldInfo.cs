/*
 * Plain holder for a source column's name and position. ToString returns the name, so any control
 * that displays these objects through ToString shows the field name.
 */
namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for SourceFieldInfo.
	/// </summary>
	public class SourceFieldInfo
	{
		private string fieldName;
		private int fieldNumber;

		public SourceFieldInfo()
		{
		}
		public string FieldName 
		{
			get{ return fieldName;}
			set{fieldName = value;}
		}
		public int FieldNumber
		{
			get{ return fieldNumber;}
			set{fieldNumber = value;}
		}
		public override string ToString()
		{
			return FieldName;
		}

	}
}
