/*
 * Adds display helpers to the course-catalog-with-notes data class, which is bound to the shared
 * database connection. One helper decodes the binary Notes column into a text column, and the
 * other shifts the created and updated dates to local time.
 */
using System;
using System.Data;
using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
	public class CourseCatalogWithNotes : TelreRo.TrainingManager.DAL._COURSECATALOGWITHNOTES
	{
		public CourseCatalogWithNotes()
		{
			base.ConnectionString = TelreRoDatabase.ConnectionString;
		}


		#region Additional methods

		public void ConvertNotesFromBlobsToStrings()
		{
			if (this.RowCount == 0) {return;}
			
			this.Rewind();
			// The column is added only once, so a second call refills the existing NotesString
			// column.
			if (!this.DefaultView.Table.Columns.Contains("NotesString"))
			{
				this.AddColumn("NotesString", Type.GetType("System.String"));
			}
			
			foreach (DataRow cRow in this.DataTable.Rows)
			{
				// DBNull and null notes both become an empty string, so NotesString is never null
				// after this loop.
				if (cRow["Notes"] != DBNull.Value && cRow["Notes"] != null)
				{
					cRow["NotesString"] = Utilities.ConvertByteArrayToString((byte[])cRow["Notes"]);
				}
				else
				{
					cRow["NotesString"] = string.Empty;
				}
			}
		}

		public void ConvertUTCToLocalTime()
		{
			if (this.RowCount == 0) {return;}
			
			this.Rewind();
			do
			{
				this.DATECREATED = this.DATECREATED.ToLocalTime();

				this.DATEUPDATED = this.DATEUPDATED.ToLocalTime();

			} while (this.MoveNext());
		}

		#endregion //  Additional methods
	}
}
