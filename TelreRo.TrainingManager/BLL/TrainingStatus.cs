/*
 * Derives a training status label from a person's versions and dates for one course requirement,
 * with -1 meaning no version. People neither trained nor exempt are judged by the initial due date
 * alone. Everyone else is judged by the rules of the retraining type, with Overdue as the
 * fallback.
 */
using System;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL
{
    public class TrainingStatus
    {
        /// <summary>
        /// Dates are compared with today's midnight, so a due or expiration date of today still
        /// counts as not past.
        /// </summary>
        public static string GetStatus(int retrainingType, int unitType, int unitValue, int requiredVersion,
            int trainedVersion, DateTime trainedDate, DateTime expirationDate, DateTime initialDueDate,
            DateTime exemptDate, int exemptVersion)
        {
            string overdueStatus = "Overdue";
            string upToDateStatus = "Up to date";
            string untrainedStatus = "Untrained";
            string exemptStatus = "Exempt";

            // Not exempt from training, and not trained.
            bool noDueDateSpecified = (exemptVersion == -1 && trainedVersion == -1);

            // Before due date, no training, no expiration date.
            if (noDueDateSpecified && initialDueDate >= DateTime.Today)
                return untrainedStatus;

            // After due date, no training, no expiration date.
            if (noDueDateSpecified && initialDueDate < DateTime.Today)
                return overdueStatus;

            switch(retrainingType)
            {
                case (int)RecertificationRequirements.OneTime: // Initial trainings only
                    if(exemptVersion >= trainedVersion && exemptVersion > -1)
                        return exemptStatus;

                    if(initialDueDate >= DateTime.Today && trainedVersion==-1)
                        return untrainedStatus;
                    
                    if (trainedVersion > -1)
                        return upToDateStatus;
                    
                    return overdueStatus;

                // Example: required 3, trained 2, exempt -1 and an expiration date of yesterday
                // fail both exemption tests and the up-to-date test, giving Overdue; with trained
                // 3 the result would be Up to date.
                case (int)RecertificationRequirements.Version: // Version levels
                    if(exemptVersion >= requiredVersion && exemptVersion >= trainedVersion)
                        return exemptStatus;
                
                    if (exemptVersion >= trainedVersion && expirationDate >= DateTime.Today)
                        return exemptStatus;

                    if (trainedVersion >= requiredVersion || expirationDate >= DateTime.Today)
                        return upToDateStatus;

                    return overdueStatus;

                case (int)RecertificationRequirements.Calendar: // Expiration Dates
                    if(expirationDate >= DateTime.Today && expirationDate >= exemptDate && exemptDate >= trainedDate)
                        return exemptStatus;

                    if (expirationDate >= DateTime.Today)
                        return upToDateStatus;

                    return overdueStatus;
            }
            // Any retraining type outside the three handled cases is reported as Overdue.
            return overdueStatus;
        }

    } // class


} // namespace
