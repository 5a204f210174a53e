/*
 * Reads the personnel view from the application database, both as whole rows and as narrow lookup
 * lists. The Nullable properties convert the group and supervisor columns between a database null
 * and a null or empty value. SupervisorDisplayName runs a second query for the current row's
 * supervisor. Each Load method resets the where clause and the result columns before it queries,
 * so one instance can be reused for different lists. After a narrow load, only the listed columns
 * are present.
 */
using System;
using MyGeneration.dOOdads;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// Summary description for PersonnelDataView.
    /// </summary>
    public class PersonnelDataView : TelreRo.TrainingManager.DAL._PERSONNELVIEW
    {
        public PersonnelDataView()
            : base()
        {
            ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
        }
        /// <summary>
        /// Loads the matching rows at once, so the object can be read as soon as it is constructed.
        /// </summary>
        public PersonnelDataView(int personnelID)
        {
            ConnectionString = TelreRo.Common.DAL.TelreRoDatabase.ConnectionString;
            Where.PERSONNELID.Value = personnelID;
            Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
            Query.Load();
        }
        /// <summary>
        /// Returns null when the column's string form is empty; otherwise it returns the ID as that
        /// string, not as an int. Setting null or an empty string stores a database null. Any other
        /// value goes through Convert.ToInt32, so "12" stores 12 and non-numeric text throws.
        /// </summary>
        public Object NullablePersonnelGroupID
        {
            get
            {
                if (this.s_PERSONNELGROUPID.Length == 0)
                {
                    return null;
                }
                else
                    return this.s_PERSONNELGROUPID;
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                    this.SetColumnNull("PERSONNELGROUPID");
                else
                    this.PERSONNELGROUPID = Convert.ToInt32(value);
            }
        }
        /// <summary>
        /// Works the same way as NullablePersonnelGroupID, but on SUPERVISOR_ID.
        /// </summary>
        public Object NullableSupervisorID
        {
            get
            {
                if (this.s_SUPERVISOR_ID.Length == 0)
                {
                    return null;
                }
                else
                    return this.s_SUPERVISOR_ID;
            }
            set
            {
                if (value == null || value.ToString() == String.Empty)
                    this.SetColumnNull("SUPERVISOR_ID");
                else
                    this.SUPERVISOR_ID = Convert.ToInt32(value);
            }
        }

        /// <summary>
        /// Returns "N/A" when nothing is loaded, when the current row has no supervisor, or when
        /// the supervisor ID matches no person. Otherwise it returns the supervisor's DISPLAYNAME.
        /// Each read runs a new query.
        /// </summary>
        public string SupervisorDisplayName
        {
            get
            {
                string result = "N/A";
                if (this.RowCount == 0)
                {
                    return result;
                }
                if (!String.IsNullOrEmpty(s_SUPERVISOR_ID))
                {
                    PersonnelDataView pv = new PersonnelDataView();
                    pv.Where.PERSONNELID.Value = this.SUPERVISOR_ID;
                    pv.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
                    pv.Query.Load();
                    if (pv.RowCount > 0)
                    {
                        result = pv.DISPLAYNAME;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Rewinds first so that every row is converted, not only the rows after the cursor. The
        /// early return is needed because the do-while touches a row before it tests MoveNext.
        /// </summary>
        public void ConvertUTCToLocalTime()
        {
            if (this.RowCount == 0) { return; }
            this.Rewind();
            do
            {
                DATECREATED = DATECREATED.ToLocalTime();
                DATEUPDATED = DATEUPDATED.ToLocalTime();
            }
            while (this.MoveNext());
        }

        /// <summary>
        /// Only PERSONNELID and DISPLAYNAME are fetched, so other columns are not available after
        /// this load.
        /// </summary>
        public void LoadPersonnelByID(int personnelID)
        {

            // The resets clear filters and column lists left by an earlier load on this instance;
            // without them, the old conditions would pile up.
            this.Where.WhereClauseReset();
            this.Query.ResultColumnsClear();
            this.Query.AddResultColumn("PERSONNELID");
            this.Query.AddResultColumn("DISPLAYNAME");
            this.Where.PERSONNELID.Value = personnelID;
            this.Where.PERSONNELID.Operator = WhereParameter.Operand.Equal;
            this.Query.Load();
        }

        /// <summary>
        /// Filters on active status and on ISSUPERVISOR equal to "Yes". The method returns whatever
        /// Query.Load returns.
        /// </summary>
        public bool LoadActiveSupervisors()
        {
            this.Where.WhereClauseReset();
            this.Query.ResultColumnsClear();
            this.Query.AddResultColumn("PERSONNELID");
            this.Query.AddResultColumn("DISPLAYNAMEANDNUMBER");
            this.Query.AddResultColumn("SUPERVISOR_ID");
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
            this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
            this.Where.ISSUPERVISOR.Value = "Yes";
            this.Where.ISSUPERVISOR.Operator = WhereParameter.Operand.Equal;
            return this.Query.Load();
        }

        /// <summary>
        /// Builds (active AND supervisor) OR PERSONNELID = CurrentSupervisorID. The currently
        /// assigned supervisor is therefore still listed even when inactive or no longer a
        /// supervisor; for example, ID 42 made inactive still appears.
        /// </summary>
        public bool LoadActiveSupervisors(int CurrentSupervisorID)
        {
            this.Where.WhereClauseReset();
            this.Query.ResultColumnsClear();
            this.Query.AddResultColumn("PERSONNELID");
            this.Query.AddResultColumn("DISPLAYNAMEANDNUMBER");
            this.Query.AddResultColumn("SUPERVISOR_ID");

            this.Query.OpenParenthesis();
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
            this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
            this.Where.ISSUPERVISOR.Value = "Yes";
            this.Where.ISSUPERVISOR.Operator = WhereParameter.Operand.Equal;
            this.Where.ISSUPERVISOR.Conjuction = WhereParameter.Conj.And;
            this.Query.CloseParenthesis();
            this.Query.AddConjunction(WhereParameter.Conj.Or);
            this.Query.OpenParenthesis();
            WhereParameter whereParameter = this.Where.TearOff.PERSONNELID;
            whereParameter.Value = CurrentSupervisorID;
            whereParameter.Operator = WhereParameter.Operand.Equal;
            this.Query.CloseParenthesis();
            return this.Query.Load();
        }

        /// <summary>
        /// Works like LoadActiveSupervisors, but filters on ISTRAINER and does not fetch the
        /// SUPERVISOR_ID column.
        /// </summary>
        public bool LoadActiveTrainers()
        {
            this.Where.WhereClauseReset();
            this.Query.ResultColumnsClear();
            this.Query.AddResultColumn("PERSONNELID");
            this.Query.AddResultColumn("DISPLAYNAMEANDNUMBER");
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
            this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
            this.Where.ISTRAINER.Value = "Yes";
            this.Where.ISTRAINER.Operator = WhereParameter.Operand.Equal;
            return this.Query.Load();
        }

        /// <summary>
        /// Uses the same OR shape as the supervisor overload: active trainers plus the person with
        /// CurrentTrainerID, whatever that person's status.
        /// </summary>
        public bool LoadActiveTrainers(int CurrentTrainerID)
        {
            this.Where.WhereClauseReset();
            this.Query.ResultColumnsClear();
            this.Query.AddResultColumn("PERSONNELID");
            this.Query.AddResultColumn("DISPLAYNAMEANDNUMBER");
            this.Query.OpenParenthesis();
            this.Where.PERSONNELSTATUSID.Value = Personnel.Status.Active;
            this.Where.PERSONNELSTATUSID.Operator = WhereParameter.Operand.Equal;
            this.Where.PERSONNELSTATUSID.Conjuction = WhereParameter.Conj.And;
            this.Where.ISTRAINER.Value = "Yes";
            this.Where.ISTRAINER.Operator = WhereParameter.Operand.Equal;
            this.Where.ISTRAINER.Conjuction = WhereParameter.Conj.And;
            this.Query.CloseParenthesis();
            this.Query.AddConjunction(WhereParameter.Conj.Or);
            this.Query.OpenParenthesis();
            WhereParameter whereParameter = this.Where.TearOff.PERSONNELID;
            whereParameter.Value = CurrentTrainerID;
            whereParameter.Operator = WhereParameter.Operand.Equal;
            this.Query.CloseParenthesis();
            return this.Query.Load();
        }
    }
}
