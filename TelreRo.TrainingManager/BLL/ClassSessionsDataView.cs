/*
 * Read-and-edit wrapper over the class sessions view that mirrors the null-tolerant accessors of
 * ClassSessions. It also adds loaders for enrolled, recent and upcoming sessions. Each loader
 * replaces the object's rows; LoadRecent and LoadUpcoming first flush earlier filters so repeated
 * calls do not stack conditions. ConvertUTCToLocalTime then rewrites the creation and update
 * stamps of every loaded row in place.
 */
using System;
using System.Data;
using TelreRo.TrainingManager.DAL;
using MyGeneration.dOOdads;
using TelreRo.Common.BLL;
using System.Collections.Specialized;

namespace TelreRo.TrainingManager.BLL
{
    public class ClassSessionsDataView:TelreRo.TrainingManager.DAL._CLASSSESSIONSVIEW
    {
        public ClassSessionsDataView()
        {
            this.ConnectionString=TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }

        /// <summary>
        /// A null column reads as null. Clearing does not use SetColumnNull; it finds the table row
        /// whose CLASSSESSIONID equals the current one and writes DBNull there. At least one such
        /// row must exist or the [0] index throws, and with duplicates only the first is cleared.
        /// </summary>
        public object NullableLocationID
        {
            get
            {          
                if (s_LOCATION_ID.Length == 0)
                {
                    return null;
                }
                else
                {
                    return LOCATION_ID;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    base.DefaultView.Table.Select("CLASSSESSIONID = " +
                        this.CLASSSESSIONID)[0]["LOCATION_ID"] = System.DBNull.Value ;
                }
                else
                {
                    LOCATION_ID = Convert.ToInt32(value);
                }
            }
        }


        /// <summary>
        /// Same read and clearing path as NullableLocationID, for TRAINER_ID.
        /// </summary>
        public object NullableTrainerID
        {
            get
            {
                if (s_TRAINER_ID.Length == 0)
                {
                    return null;
                }
                else
                {
                    return TRAINER_ID;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    
                    base.DefaultView.Table.Select("CLASSSESSIONID = " +
                        this.CLASSSESSIONID)[0]["TRAINER_ID"] = System.DBNull.Value; 
                }
                else
                {
                    TRAINER_ID = Convert.ToInt32(value);
                }
            }
        }

        /// <summary>
        /// Same read and clearing path as NullableLocationID, for COURSE_ID.
        /// </summary>
        public object NullableCourseID
        {
            get
            {
                if (s_COURSE_ID.Length == 0)
                {
                    return null;
                }
                else
                {
                    return COURSE_ID;
                }
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                {
                    
                    base.DefaultView.Table.Select("CLASSSESSIONID = " +
                        this.CLASSSESSIONID)[0]["COURSE_ID"] = System.DBNull.Value; 
                    
                }
                else
                {
                    COURSE_ID = Convert.ToInt32(value);
                }
            }
        }
        
        /// <summary>
        /// Shows [New Session] in place of an empty ID, matching ClassSessions.
        /// </summary>
        public override string s_CLASSSESSIONID        
        {
            get
            {
                if (string.IsNullOrEmpty(base.s_CLASSSESSIONID))
                {
                    return "[New Session]";
                }
                return base.s_CLASSSESSIONID;
            }
            set
            {
                base.s_CLASSSESSIONID = value;
            }
        }


        /// <summary>
        /// Falls back to the current time without writing it to the row.
        /// </summary>
        public override DateTime STARTDATETIME       
        {
            get
            {
                if(string.IsNullOrEmpty(s_STARTDATETIME))
                {
                    return DateTime.Now;
                }
                return base.STARTDATETIME;
            }
            set
            {
                base.STARTDATETIME = value;
            }
        }        
        
        public override DateTime ENDDATETIME        
        {
            get
            {
                if (string.IsNullOrEmpty(s_ENDDATETIME))
                {
                    return DateTime.Now;
                }
                return base.ENDDATETIME;
            }
            set
            {
                base.ENDDATETIME = value;
            }
        }



        /// <summary>
        /// Loads sessions with at least one transcript whose Status_ID is 0, the value of
        /// Transcript.Status.Enrolled. The view name is unquoted while the table and its columns
        /// are quoted, because Firebird folds unquoted names to upper case.
        /// </summary>
        public void LoadEnrolledStatus()
        {
            string sql = @"select * from classsessionsview " +
                @"where classsessionsview.classsessionid in " +
                @"( select ""ClassSession_ID"" from ""Transcript"" where ""Status_ID"" = 0 )";
            ListDictionary parms = new ListDictionary();
            this.LoadFromRawSql(sql, parms);        
        }

        public void LoadRecent()
        {
            this.Query.FlushWhereParameters();            
            // The window runs from midnight 30 days ago to midnight 30 days ahead, so a session at
            // noon on the thirtieth day ahead falls outside it.
            this.Where.STARTDATETIME.BetweenBeginValue = DateTime.Today.AddDays(-30);           
            this.Where.STARTDATETIME.Operator = WhereParameter.Operand.Between;
            this.Where.STARTDATETIME.BetweenEndValue = DateTime.Today.AddDays(30);
            this.Query.Load();
        }

        public void LoadUpcoming()
        {
            this.Query.FlushWhereParameters();
            // Compared against today's midnight, so sessions earlier today still count as
            // upcoming.
            this.Where.STARTDATETIME.Value= DateTime.Today;
            this.Where.STARTDATETIME.Operator = WhereParameter.Operand.GreaterThanOrEqual;
            this.Query.Load();
        }

        /// <summary>
        /// Walks every loaded row from the start, and the empty check avoids touching DataRow when
        /// nothing is loaded. It is meant for rows read from the database, whose stamps Save writes
        /// in UTC.
        /// </summary>
        public void ConvertUTCToLocalTime()
        {
            if(this.RowCount == 0)
                return;

            this.Rewind();
            do
            {
                this.DATECREATED = DATECREATED.ToLocalTime();
                this.DATEUPDATED = DATEUPDATED.ToLocalTime();
            }
            while(this.MoveNext());
        }

    }//class
}//namespace
