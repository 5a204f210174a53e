using System;
using MyGeneration.dOOdads;
using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    //Summary: The e-mail templates.  The tokens below stand in the template's addresses and message for
    //         values that are filled in when the e-mail is written.
    public class EmailTemplates : _EmailTemplates
    {
        #region tokens
        /// <summary>
        /// The bracketed text is exactly what template text must contain. Changing a value here
        /// changes what stored templates need to hold.
        /// </summary>
        public const string CurrentUserEmail = "[CurrentUserEmail]";
        public const string TrainerEmail = "[TrainerEmail]";
        public const string SupervisorsEmail = "[SupervisorsEmail]";
        public const string AttendeesEmail = "[AttendeesEmail]";
        public const string CourseTitle = "[CourseTitle]";
        public const string StartDateTime = "[StartDateTime]";
        public const string EndDateTime = "[EndDateTime]";
        public const string Location = "[Location]";
        public const string Trainer = "[Trainer]";
        #endregion

        public EmailTemplates()
        {
            // Each instance is pointed at the shared TelreRo database connection.
            this.ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        #region public methods
        /// <summary>
        /// Loads templates whose TemplateName equals templateName exactly. Returns what Query.Load
        /// reports, so a caller can tell whether any template matched.
        /// </summary>
        public bool LoadByName(string templateName)
        {
            this.Where.TemplateName.Value = templateName;
            this.Where.TemplateName.Operator = WhereParameter.Operand.Equal;
            return this.Query.Load();
        }
        #endregion
    }
}
