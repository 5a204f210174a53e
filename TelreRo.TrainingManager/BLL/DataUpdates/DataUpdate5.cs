/*
 * Recomputes and saves every class session's enrolled-student count and lock flag from two count
 * views. Execute runs updateStudentsCount, which first fills both static hashtables keyed by class
 * session ID, then walks all ClassSessions rows and looks each session up in them. Any failure
 * comes out of Execute as an ApplicationException.
 */
using System;
using System.Collections;

using TelreRo.Common;
using TelreRo.Common.DAL;
using TelreRo.TrainingManager.DAL;
using TelreRo.TrainingManager.BLL;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    internal class DataUpdate5
    {
        #region Data Members and Constructor *************************************
        /// <summary>
        /// Shared across calls; each stays null if its view returned no rows, and a load that finds
        /// rows replaces it with a fresh table.
        /// </summary>
        private static Hashtable enrolledStudentsCount;
        private static Hashtable completedStudentsCount;

        public DataUpdate5()
        {
        }
        #endregion


        #region Methods **********************************************************
        public static void Execute()
        {
            try
            {
                updateStudentsCount();
            }
            catch (Exception ex)
            {
                // Only the inner message text is kept, after a prefix, e.g. "DataUpdate5 failed.
                // Timeout expired".
                throw new ApplicationException("DataUpdate5 failed.  " + ex.Message);
            }
        }

        private static void updateStudentsCount()
        {
            loadEnrolledStudentsCountHashTable();
            loadCompletedStudentsCountHashTable();

            ClassSessions classSessions = new ClassSessions();
            classSessions.UpdateEnrolledStudentsCountWhenSaving = false;
            classSessions.LoadAll();
            if (classSessions.RowCount > 0)
            {
                do
                {
                    classSessions.EnrolledStudents = getEnrolledStudentCount(classSessions.ClassSessionID);
                    // A session is locked once anyone has completed it: 0 completions gives false,
                    // 2 gives true.
                    classSessions.Locked = (getCompletedStudentCount(classSessions.ClassSessionID) > 0);
                }
                while (classSessions.MoveNext());

                // One save after the loop writes every changed row; it is skipped when the table
                // is empty.
                classSessions.SaveWithoutAuthorizationCheck();
            }
        }

        private static void loadEnrolledStudentsCountHashTable()
        {
            AllEnrolledStudentsCountView view = new AllEnrolledStudentsCountView();
            view.LoadAll();
            if (view.RowCount > 0)
            {
                enrolledStudentsCount = new Hashtable();
                do
                {
                    // Hashtable.Add throws on a repeated session ID, which aborts the whole
                    // update.
                    enrolledStudentsCount.Add(view.ClassSession_ID, view.EnrolledStudentsCount);
                }
                while (view.MoveNext());
            }
        }

        private static void loadCompletedStudentsCountHashTable()
        {
            AllCompletedStudentsCountView view = new AllCompletedStudentsCountView();
            view.LoadAll();
            if (view.RowCount > 0)
            {
                completedStudentsCount = new Hashtable();
                do
                {
                    completedStudentsCount.Add(view.ClassSession_ID, view.CompletedStudentsCount);
                }
                while (view.MoveNext());
            }
        }

        private static int getEnrolledStudentCount(int ClassSessionID)
        {
            int result = 0;
            try
            {
                // A missing key reads as null and Convert.ToInt32(null) gives 0; the catch covers
                // the case where the table was never created because its view was empty.
                result = Convert.ToInt32(enrolledStudentsCount[ClassSessionID]);
            }
            catch
            {
                //do nothing, there might not be an entry for this session in the hashtable
            }
            
            return result;
        }

        private static int getCompletedStudentCount(int ClassSessionID)
        {
            int result = 0;
            try
            {
                result = Convert.ToInt32(completedStudentsCount[ClassSessionID]);
            }
            catch
            {
                //do nothing, there might not be an entry for this session in the hashtable
            }

            return result;
        }
        #endregion
    }
}
