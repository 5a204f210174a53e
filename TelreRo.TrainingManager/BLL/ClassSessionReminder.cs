/*
 * Builds and sends the training-notification email for one class session. The constructor loads
 * the email template once, and Send runs two yes/no prompts before setKZMailProperties checks that
 * the session exists and fills the shared mail object. That object gets attendee and typed
 * addresses in To, placeholder-driven and typed addresses in CC, the template body with session
 * details substituted, and the template subject. The template's SendTo and EmailCC strings mix
 * EmailTemplates placeholder tokens with literal addresses separated by ';' or ','. ClassSessionID
 * must be set before Send, since every lookup reads it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using TelreRo.Common.DAL;
using TelreRo.Common.BLL;
using TelreRo.Common.Forms;
using TelreRo.Common.Mail;



namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Summary description for ClassSessionReminder.
	/// </summary>
	public class ClassSessionReminder
	{
		/// <summary>
		/// Session whose students and details drive every lookup; read through the ClassSessionID
		/// property.
		/// </summary>
		private int  classsessionid;
		/// <summary>
		/// Created once per instance and filled in place by the recipient, body and subject steps.
		/// </summary>
		private KZMail kzmailMessage;
		private EmailTemplates emailTemplate;

		public ClassSessionReminder()
		{
			kzmailMessage = new KZMail();
			// The template is loaded once here, and its SendTo, EmailCC, Message and Subject feed
			// all later steps.
			emailTemplate = new EmailTemplates();
			emailTemplate.LoadByName("Training Notification");
		}

		private void setKZMailProperties(int ClassSessionID)
		{
			ClassSessions classSessions = new ClassSessions();
			classSessions.LoadByPrimaryKey(ClassSessionID);
			// Stops before any recipient is added if the session key loads no row.
			if (classSessions.RowCount == 0)
			{
				throw new ClassSessionNotFoundException("The Class Session could not be found.");
			}

			// To is filled before CC, so the supervisor step's duplicate check can only see CC
			// entries.
			addSendMessageToRecipients(ClassSessionID);
			addCCMessageToRecipients(classSessions);
			kzmailMessage.EmailBody = getEmailBody(classSessions);
			kzmailMessage.EmailSubject = getEmailSubject(classSessions);
		}

		private void addCCMessageToRecipients(ClassSessions classSessions)
		{
			string emailAddress;

			// Add the current user's email address to the CC list
			if (emailTemplate.EmailCC.Contains(EmailTemplates.CurrentUserEmail))
			{
				// Each CC block runs only when its placeholder token appears in the template's CC
				// string.
				emailAddress = getPersonnelEmail(Personnel.CurrentUser.PersonnelID);
				if (!string.IsNullOrEmpty(emailAddress))
				{
					kzmailMessage.EmailCC.Add(emailAddress);
				}
			}

			// Add the trainer's email address to the CC list
			if (emailTemplate.EmailCC.Contains(EmailTemplates.TrainerEmail))
			{
				emailAddress = getTrainerEmail(classSessions.NullableTrainerID);
				if (!string.IsNullOrEmpty(emailAddress))
				{
					kzmailMessage.EmailCC.Add(emailAddress);
				}
			}
			
			// Add the email addresses of all the supervisors of the attendees to the CC list
			if (emailTemplate.EmailCC.Contains(EmailTemplates.SupervisorsEmail))
			{
				// Keys are supervisor IDs already added, so students who share a supervisor cause
				// a single CC entry.
				Hashtable personnelHashTable = new Hashtable();

				Personnel personnelForLookup = new Personnel();
				personnelForLookup.Query.AddResultColumn("PersonnelID");
				personnelForLookup.Query.AddResultColumn("SUPERVISOR_ID");
				personnelForLookup.Query.AddResultColumn("EmailAddress");
				// All personnel are loaded once, and each student is then found by narrowing this
				// table's filter instead of querying again.
				personnelForLookup.Query.Load();
				personnelForLookup.Sort = "EmailAddress";
				foreach (DataRow studentRow in ClassSessions.EnrolledStudentsTable(ClassSessionID).Rows)
				{
					// Selects the student's own row, giving a filter such as "PersonnelID = 42".
					personnelForLookup.Filter = "PersonnelID = " + studentRow["PERSONNELID"].ToString();
					if ((personnelForLookup.RowCount > 0) && (!personnelForLookup.IsColumnNull(Personnel.ColumnNames.SUPERVISOR_ID)))
					{
						if (!personnelHashTable.ContainsKey(personnelForLookup.SUPERVISOR_ID))
						{
							// Re-points the same table at the supervisor's row, so the
							// EmailAddress and PersonnelID read next belong to the supervisor.
							personnelForLookup.Filter = "PersonnelID = " + personnelForLookup.SUPERVISOR_ID;
							if ((personnelForLookup.RowCount > 0) && (!string.IsNullOrEmpty(personnelForLookup.EmailAddress)))
							{
								if (!kzmailMessage.EmailCC.Contains(personnelForLookup.EmailAddress))
								{
									kzmailMessage.EmailCC.Add(personnelForLookup.EmailAddress);
									personnelHashTable.Add(personnelForLookup.PersonnelID, personnelForLookup.EmailAddress);
								}
							}
						}
					}
				}
			}

			// Add any email addresses that were manually entered into the template
			char[] delimiterChars = {';',','};
			// Strips the three tokens and splits what is left, e.g. "token;A,B" becomes ";A,B" and
			// splits into an empty entry, A and B; empties are skipped below.
			string[] emailAddresses = emailTemplate.EmailCC
				.Replace(EmailTemplates.SupervisorsEmail, string.Empty)
				.Replace(EmailTemplates.CurrentUserEmail, string.Empty)
				.Replace(EmailTemplates.TrainerEmail, string.Empty)
				.Split(delimiterChars);

			foreach (string emailAddressToAdd in emailAddresses)
			{
				if (!string.IsNullOrEmpty(emailAddressToAdd))
				{
					kzmailMessage.EmailCC.Add(emailAddressToAdd);
				}
			}
		}

		/// <summary>
		/// Attendees are added only when the SendTo string holds the attendees token; typed
		/// addresses follow in either case.
		/// </summary>
		private void addSendMessageToRecipients(int ClassSessionID)
		{
			string attendeeEmailAddress;

			// Add the email addresses of all the class session attendees to the SendTo list
			if (emailTemplate.SendTo.Contains(EmailTemplates.AttendeesEmail))
			{
				attendeeEmailAddress = string.Empty;
				foreach (DataRow studentRow in ClassSessions.EnrolledStudentsTable(ClassSessionID).Rows)
				{
					attendeeEmailAddress = getPersonnelEmail(Convert.ToInt32(studentRow["PERSONNELID"]));
					if (!string.IsNullOrEmpty(attendeeEmailAddress))
					{
						kzmailMessage.EmailTo.Add(attendeeEmailAddress);
					}
				}
			}

			// Add any email addresses that were manually entered into the template
			char[] delimiterChars = {';',','};
			// Only the attendees token is removed here, and the remaining text is split on ';' or
			// ','.
			string[] emailAddresses = emailTemplate.SendTo
				.Replace(EmailTemplates.AttendeesEmail, string.Empty)
				.Split(delimiterChars);

			foreach (string emailAddressToAdd in emailAddresses)
			{
				if (!string.IsNullOrEmpty(emailAddressToAdd))
				{
					kzmailMessage.EmailTo.Add(emailAddressToAdd);
				}
			}
		}

		/// <summary>
		/// Returns an empty string when the key loads no row, which callers treat as no address.
		/// </summary>
		private string getPersonnelEmail(int PersonnelID)
		{
			Personnel personnel = new Personnel();
			personnel.LoadByPrimaryKey(PersonnelID);
			if (personnel.RowCount == 0) {return string.Empty;}

			return personnel.EmailAddress;
		}

		private string getEmailBody(ClassSessions classSession)
		{
			string emailBody = emailTemplate.Message;
 
			// Each placeholder token in the template text is replaced by the matching session
			// value, course name, location or trainer.
			emailBody = emailBody.Replace(EmailTemplates.CourseTitle, getCourseName(classSession));
			emailBody = emailBody.Replace(EmailTemplates.StartDateTime, classSession.StartDateTime.ToString());
			emailBody = emailBody.Replace(EmailTemplates.EndDateTime, classSession.EndDateTime.ToString());
			emailBody = emailBody.Replace(EmailTemplates.Location, getLocation(classSession.NullableLocationID));
			emailBody = emailBody.Replace(EmailTemplates.Trainer, getTrainerName(classSession.NullableTrainerID));

			return emailBody;
		}

		private string getEmailSubject(ClassSessions classSession)
		{
			return emailTemplate.Subject;
		}

		private string getCourseName(ClassSessions classSession)
		{
			Courses course = new Courses();
			course.LoadByPrimaryKey(classSession.Course_ID);
			if (course.RowCount == 0) {return "Course not found";}

			// Formats the course as title plus number in brackets, e.g. "Safety" and 101 give
			// "Safety (101)".
			return course.CourseTitle + " (" + course.CourseNumber.ToString() + ")";
		}

		private string getLocation(object LocationID)
		{
			// A session with no location shows "N/A" in the body, as does an ID that loads no row.
			if (LocationID == null) {return "N/A";}

			int locationID = Convert.ToInt32(LocationID);

			LocationsView location = new LocationsView();
			location.Where.LOCATIONID.Value = locationID;
			location.Where.LOCATIONID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
			location.Query.Load();
			if (location.RowCount == 0) {return "N/A";}

			return location.LOCATIONNAME;
		}

		private string getTrainerName(object TrainerID)
		{
			if (TrainerID == null) {return "N/A";}

			int trainerID = Convert.ToInt32(TrainerID);

			PersonnelDataView personnel = new PersonnelDataView();
			personnel.LoadPersonnelByID(trainerID);
			if (personnel.RowCount == 0) {return "N/A";}

			return personnel.DISPLAYNAME;
		}

		private string getTrainerEmail(object TrainerID)
		{
			// No trainer or an unknown trainer yields an empty string, so no CC entry is added.
			if (TrainerID == null) { return string.Empty; }

			int trainerID = Convert.ToInt32(TrainerID);
			Personnel trainer = new Personnel();
			trainer.LoadByPrimaryKey(trainerID);
			if (trainer.RowCount == 0) { return string.Empty; }

			return trainer.EmailAddress;
		}

		#region Public methods

		/// <summary>
		/// Send an email to the selected class session attendees
		/// </summary>
		public void Send()
		{
			// The user can confirm sending even with no enrolled students, in which case To holds
			// only typed addresses.
			if (ClassSessions.EnrolledStudentsTable(ClassSessionID).Rows.Count == 0)
			{
				if (MessageBoxYesNoQuestion.Show("The selected class session doesn't have any enrolled students.  Are you sure you want to open a new email message?", "No enrolled students") == DialogResult.No)
				{
					return;
				}
			}

			ClassSessions classSession = new ClassSessions();
			classSession.LoadByPrimaryKey(ClassSessionID);
			// Sessions that have already ended ask for confirmation before the message is built.
			if (classSession.EndDateTime < DateTime.Now)
			{
				if (MessageBoxYesNoQuestion.Show("The selected class session has already ended.  Are you sure you want to open a new email message?", "Class Session Ended") == DialogResult.No)
				{
					return;
				}
			}

			// Throws ClassSessionNotFoundException when the session row is missing, before
			// anything is sent.
			setKZMailProperties(ClassSessionID);
			kzmailMessage.Send();
		}
		/// <summary>
		/// Gets or sets the class session the reminder is sent for
		/// </summary>
		public int ClassSessionID
		{
			get { return classsessionid;  }
			set { classsessionid = value;  }
		}
		#endregion // Public methods
	}

	/// <summary>
	/// Raised by setKZMailProperties when the class session key loads no row.
	/// </summary>
	public class ClassSessionNotFoundException : ApplicationException
	{

		public ClassSessionNotFoundException() : 
			base() { }
		public ClassSessionNotFoundException(String s) : 
			base(s) { }
		public ClassSessionNotFoundException(String s, Exception ex): 
			base(s, ex) { }

	}
}
