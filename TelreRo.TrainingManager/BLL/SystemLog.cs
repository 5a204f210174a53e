/*
 * Writes application log rows. AddNew is overridden so every new row gets the local creation time,
 * the machine name and the user name; each name falls back to "Unknown" if reading it throws.
 * LogMessage adds one row with a category and a message and saves it at once.
 */
using System;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for SystemLog.
	/// </summary>
	public class SystemLog:TelreRo.TrainingManager.DAL._SystemLog
	{
		public SystemLog():base()
		{
			ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
		}

		public override void AddNew()
		{
			base.AddNew();
			setDefaultValues();
		}

		public static void LogMessage(string category, string message)
		{
			SystemLog log = new SystemLog();
			log.AddNew();
			log.Category = category;
			log.Message = message;
			log.Save();
		}

		private void setDefaultValues()
		{
			CreatedDateTime = DateTime.Now;
			try
			{
				MachineName = System.Environment.MachineName;
			}
			catch 
			{
				MachineName = "Unknown";
			}
			try
			{
				MachineUser = System.Environment.UserName;
			}
			catch 
			{
				MachineUser = "Unknown";
			}
		}
   }
}
