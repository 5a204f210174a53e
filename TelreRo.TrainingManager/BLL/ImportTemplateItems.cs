/*
 * Stores the column mapping of an import template. SaveFieldMapping pairs the two lists by index,
 * deletes the template's existing items, then adds one row per pair and saves the new rows in a
 * single call.
 */
using System;
using System.Collections;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for ImportTemplateItems.
	/// </summary>
	public class ImportTemplateItems : TelreRo.TrainingManager.DAL._ImportTemplateItems
	{
		public ImportTemplateItems()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;		
		}

		
		public static void SaveFieldMapping(ArrayList sourceColumns,
			ArrayList destinationColumns,
			int importTemplateID)
		{

			// The counts are checked before the delete, so mismatched lists leave the old mapping
			// in place.
			if (sourceColumns.Count != destinationColumns.Count) 
			{
				throw new Exception("Source and destination column counts are not equal.");
			}
			deleteImportTemplateItems(importTemplateID);
			ImportTemplateItems iti = new ImportTemplateItems();
			for(int x=0;x<sourceColumns.Count;x++)
			{
				iti.AddNew();
				iti.ImportTemplate_ID = importTemplateID;
				iti.ImportFieldName = Convert.ToString(sourceColumns[x]);
				// Each destination entry must be a DestinationFieldInfo, or the cast throws. For
				// example, source "Emp No" paired with destination field "PersonnelNumber" gives
				// one row that maps the two.
				iti.SystemFieldName = Convert.ToString(((DestinationFieldInfo)destinationColumns[x]).FieldName);
			}
			iti.Save();
		}

		private static void deleteImportTemplateItems(int templateID)
		{
			ImportTemplateItems iti = new ImportTemplateItems();
			iti.Where.ImportTemplate_ID.Value = templateID;
			iti.Where.ImportTemplate_ID.Operator = WhereParameter.Operand.Equal;
			iti.Query.Load();
			if (iti.RowCount >0)
			{
				do
				{
					iti.MarkAsDeleted();
				}while(iti.MoveNext());
			}
			iti.Save();
		}


	}
}
