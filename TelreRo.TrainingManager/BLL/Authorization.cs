/*
 * Guards changes to training records and tells the user when access is refused.
 * CheckModifyPriviliges throws TrainingRecordAccessDeniedException unless the current user is a
 * training records administrator or a system administrator. The two Display methods each show a
 * fixed information box: one names both roles, and the other names only the system administrator
 * role.
 */
using System;
using TelreRo.Common.Forms;

namespace TelreRo.TrainingManager.BLL
{
	public class TrainingRecordAccessDeniedException : System.ApplicationException
	{
		public TrainingRecordAccessDeniedException():base()
		{
		}
		public TrainingRecordAccessDeniedException(string s):base(s)
		{
		}
		public TrainingRecordAccessDeniedException(string s, Exception ex):base(s,ex)
		{
		}
	}

	/// <summary>
	/// Summary description for Authorization.
	/// </summary>
	public class Authorization
	{
		public Authorization()
		{
		}

		/// <summary>
		/// Passes when either flag is set; a user with neither flag gets the exception with no
		/// message.
		/// </summary>
		public static void CheckModifyPriviliges()
		{
			if (!Personnel.CurrentUser.IsTrainingRecordsAdministrator
				&& !Personnel.CurrentUser.IsSystemAdministrator)
			{
				throw new TrainingRecordAccessDeniedException();
			}
		}

		public static void DisplayAccessDeniedMessage()
		{
			const string caption = "Access Denied";
			const string message = "This operation requires System Administrator or Training Records Administrator permission. " +
				"Please contact your administrator to request permission to update training records.";
			MessageBoxInformation.Show(message,caption);
		}

        /// <summary>
        /// For operations that only the system administrator role may do; the text leaves out
        /// training records administrators.
        /// </summary>
        public static void DisplayAccessDeniedSystemAdministratorMessage()
        {
            const string caption = "Access Denied";
            const string message = "This operation requires System Administrator permission. " +
                "Please contact your system administrator to make the change or to request System Administrator permission.";
            MessageBoxInformation.Show(message, caption);
        }

	}
}
