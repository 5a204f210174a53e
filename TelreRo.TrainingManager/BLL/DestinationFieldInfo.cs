/*
 * Describes one destination field: its record type, name, label and type, and where its values
 * come from (a source table with display and value fields, a foreign key, a pick list id). It also
 * gives the longest text the field takes. Every property except MaxFieldLength is a plain
 * read-write field with no checks, so unset strings stay null and PickListID stays 0.
 */
namespace TelreRo.TrainingManager.BLL
{
	#region DestinationFieldInfo class
	public class DestinationFieldInfo
	{
		private string recordType;
		private string fieldName;
		private string fieldLabel;
		private string fieldType;
		private string sourceTable;
		private string sourceDisplayField;
		private string sourceValueField;
		private string foreignKey;
		private int pickListID;
	
		public DestinationFieldInfo()
		{
		}

		public string RecordType
		{
			get
			{ 
				return this.recordType;
			}
			set
			{ 
				this.recordType = value;
			}
		}

		public string FieldName
		{
			get
			{ 
				return this.fieldName;
			}
			set
			{ 
				this.fieldName = value;
			}
		}

		public string FieldLabel
		{
			get
			{ 
				return this.fieldLabel;
			}
			set
			{ 
				this.fieldLabel = value;
			}
		}

		public string FieldType
		{
			get
			{ 
				return this.fieldType;
			}
			set
			{ 
				this.fieldType = value;
			}
		}

		public string SourceTable
		{
			get
			{ 
				return this.sourceTable;
			}
			set
			{ 
				this.sourceTable = value;
			}
		}

		public string SourceDisplayField
		{
			get
			{ 
				return this.sourceDisplayField;
			}
			set
			{ 
				this.sourceDisplayField = value;
			}
		}

		public string SourceValueField
		{
			get
			{ 
				return this.sourceValueField;
			}
			set
			{ 
				this.sourceValueField = value;
			}
		}

		public string ForeignKey
		{
			get
			{ 
				return this.foreignKey;
			}
			set
			{ 
				this.foreignKey = value;
			}
		}

		public int PickListID
		{
			get
			{ 
				return this.pickListID;
			}
			set
			{ 
				this.pickListID = value;
			}
		}

		/// <summary>
		/// The result depends only on FieldName, matched case-sensitively: "Website" gives 255,
		/// "CourseTitle" gives 100, and any other name, including null, gives 50.
		/// </summary>
		public int MaxFieldLength
		{
			get
			{
				switch (this.FieldName)
				{
					case "Website":
						return 255;
					case "CourseTitle":
						return 100;
					default:
						return 50;
				}
			}
		}
		
	}
	#endregion
}
