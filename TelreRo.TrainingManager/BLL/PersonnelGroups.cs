using TelreRo.TrainingManager.BLL;
using TelreRo.TrainingManager.DAL;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using TelreRo.Common.DAL;
using System.Collections;
using System.Windows.Forms;

namespace TelreRo.TrainingManager.BLL
{
	/// <summary>
	/// Business rules for personnel group rows. Names are cut to 50 characters, a group may never
	/// become its own ancestor, and deletes are refused for the top-level group (-1), for a group
	/// holding every system administrator, and for the group of the logged-in user.
	/// </summary>
	public class PersonnelGroups : _PersonnelGroups  
	{
        /// <summary>
        /// Static, so handlers hear saves from every instance. It is raised only after base.Save
        /// succeeds, with the saving instance as sender and null args.
        /// </summary>
        public static event EventHandler PersonnelGroupSaved;

        // Gets raised when a group is deleted
        public static event EventHandler PersonnelGroupDeleted;

        /// <summary>
        /// Matched against SystemRole_ID when looking for the administrators that a delete would
        /// remove.
        /// </summary>
        private const int SystemAdministratorRoleID = 19;

        private string auditSource = "Data Entry";
		
		public PersonnelGroups() : base() 
		{
            // Every instance, including the temporaries built by ContainsGroup and
            // checkForRecursion, uses the TelreRoDatabase connection.
            this.ConnectionString = TelreRoDatabase.ConnectionString;
		}

        /// <summary>
        /// group name is restricted to 50 characters
        /// </summary>
        public override string PersonnelGroupName
        {
            set
            {
                // A null value throws on Length here. Example: a 60-character name is stored as
                // its first 50 characters.
                if (value.Length > 50)
                    base.PersonnelGroupName = value.Substring(0, 50);
                else
                    base.PersonnelGroupName = value;
            }
            get
            {
                return base.PersonnelGroupName;
            }
        }

        /// <summary>
        /// Individuals who are directly assigned to the group.
        /// </summary>
        public int GroupMemberCount
        {
            get
            {
                // Counts only people whose PersonnelGroup_ID is this group; people in subgroups
                // are not included. Each read runs a query.
                Personnel p = new Personnel();

                p.Where.PersonnelGroup_ID.Value = this.PersonnelGroupID;
                p.Where.PersonnelGroup_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;

                p.Query.Load();
                return p.RowCount;
            }
        }

        /// <summary>
        /// Overrides the save.  Checks for recursion before saving and then
        /// writes the transaction ID to the row being changed or added.
        /// Use when the currently logged in person has the rights required
        /// </summary>
        public void SaveAsAdministrator()
        {
            // Skips Authorization.CheckModifyPriviliges, so the caller must already have
            // established the rights.
            Save(false);
        }

        public override void Save()
        {
            Save(true);
        }

        /// <summary>
        /// Tests for administrator rights and then calls save
        /// </summary>
        /// <param name="CheckAuthorization">if false, will skip authorization check</param>
        public void Save(bool CheckAuthorization)
        {
            // The check runs before any row is stamped, so an unauthorized call changes nothing.
            if (CheckAuthorization) Authorization.CheckModifyPriviliges();

            // One transaction ID is shared by every added and modified row in this save, so one
            // log entry covers them after base.Save.
            int theTransactionID = AuditTrailLog.UniqueID;
            Hashtable deletedGroupIDsHash = new Hashtable();
            // Used as a set. Assigning through the indexer tolerates repeated transaction IDs,
            // where Add would throw.
            Hashtable deletedTransactionIDs = new Hashtable();

            // Admin is good so save everything

            // get the UID and modify / insert

            if (DataRow.RowState != System.Data.DataRowState.Deleted)
            {
                Rewind();
            }
            do
            {
                switch (DataRow.RowState)
                {
                    case System.Data.DataRowState.Added:
                        // Added rows get both dates in UTC. Modified rows keep DateCreated and
                        // only refresh DateUpdated.
                        this.DateCreated = System.DateTime.Now.ToUniversalTime();
                        this.DateUpdated = System.DateTime.Now.ToUniversalTime();
                        this.TransactionID = theTransactionID;
                        break;
                    case System.Data.DataRowState.Modified:
                        this.DateUpdated = System.DateTime.Now.ToUniversalTime();
                        this.TransactionID = theTransactionID;
                        break;
                    case System.Data.DataRowState.Deleted:
                        // For deletions use the transaction ID stored on the row
                        deletedTransactionIDs[Convert.ToInt32(DataRow["TransactionID",System.Data.DataRowVersion.Original])] = null;

                        Int32 thisGroupID = Convert.ToInt32(DataRow["PersonnelGroupID", System.Data.DataRowVersion.Original]);

                        // store this ID in the hash
                        deletedGroupIDsHash.Add(Convert.ToInt32(DataRow["PersonnelGroupID", System.Data.DataRowVersion.Original]), null);

                        // All of these checks throw before base.Save, so a single rejected row
                        // stops the whole batch from being written.
                        if (thisGroupID == -1)
                        {
                            throw new ApplicationException("Cannot delete the top level group");
                        }

                        // Check to see if this is one of the groups that includes the last
                        // system administrators
                        if (groupContainsLastSystemAdministrators(thisGroupID))
                        {
                            throw new CannotRemoveLastSystemAdministratorException();
                        }

                        if (groupContainsCurrentUser(thisGroupID))
                        {
                            throw new AttemptToRemoveLoggedInUserException();
                        }


                        break;
                }

                // this is important even when updating because we could have just modified a parent group changing
                // it to a child of this group,  thus recursion would have just occured.  so before promoting this to
                // a parent group...  check that it isn't the parent of something above it.
                // don't check for deleted or unchanged rows
                if (DataRow.RowState != System.Data.DataRowState.Deleted && DataRow.RowState != System.Data.DataRowState.Unchanged)
                {
                    // A row with no ID yet cannot be anyone's parent, so it cannot close a cycle.
                    if (!IsColumnNull("PersonnelGroupID"))
                        checkForRecursion(this.PersonnelGroupID, this.ParentPersonnelGroup_ID);
                }                
               
            }
            while (MoveNext());


            // we are all good we can save now               
            base.Save();
 
            // Updates the shared entry first, then one entry per distinct transaction ID taken
            // from the deleted rows.
            AuditTrailLog.UpdateLogEntryWithUserDetails(theTransactionID,AuditSource);
            foreach (int deletedTransactionID in deletedTransactionIDs.Keys)
                AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID,AuditSource);

            if (PersonnelGroupSaved != null) PersonnelGroupSaved(this, null);

            if ((deletedGroupIDsHash.Count > 0) && (PersonnelGroupDeleted != null))
                PersonnelGroupDeleted(deletedGroupIDsHash, null);
        }

        /// <summary>
        /// tests if a personnel group contains the last remaining system administrators
        /// </summary>
        /// <returns>true if the group to be deleted contains the last
        /// remaining system administrators. </returns>
        public bool groupContainsLastSystemAdministrators(int groupID)
        {
            // The top-level group is never reported here; Save already refuses to delete it.
            if (groupID == -1)
                return false;

            PersonnelSystemRoles psr = new PersonnelSystemRoles();

            psr.Where.SystemRole_ID.Value = SystemAdministratorRoleID;
            psr.Where.SystemRole_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;

            psr.Query.Load();

            // go through each system administrator person and determine if
            // they are contained in the group to be deleted
            do
            {
                Personnel p = new Personnel();

                p.LoadByPrimaryKey(psr.Personnel_ID);

                if (p.IsColumnNull("PersonnelGroup_ID"))
                {
                    // this person doesn't have a group, therefore he
                    // must be accessible pyhsically or by impersonation
                    // so don't raise a cannot remove group error.
                    return false;
                }

                if (!this.ContainsGroup(groupID, p.PersonnelGroup_ID))
                {
                    return false;
                }

            } while (psr.MoveNext());

            // all system administrator people are contained in the group, so
            // removing this group will remove all system administrators
            return true;
        }

        /// <summary>
        /// tests if a personnel group contains the currently logged-in user
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns>true if the group contains the currently logged-in
        /// user.</returns>
        public bool groupContainsCurrentUser(int groupID)
        {
            // Only the current user's own group is tested. Membership through a subgroup is
            // covered by ContainsGroup walking up the parents.
            Personnel pCurrentUser = new Personnel();                    

            pCurrentUser.LoadByPrimaryKey(Personnel.CurrentUser.PersonnelID);

            if (!this.ContainsGroup(groupID,pCurrentUser.PersonnelGroup_ID))
            {
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// determines if a personnel group contains the given sub group by
        /// walking up the sub group's parents.
        /// </summary>
        /// <param name="deleteGroupID">the ID of the group to be deleted</param>
        /// <param name="childGroupID">the ID of the group to test in the delete group's membership</param>
        /// <returns></returns>
        public bool ContainsGroup(int deleteGroupID, int childGroupID)
        {
            // A group contains itself. Otherwise the walk goes up from childGroupID until it
            // reaches -1, and it relies on the chain being free of cycles, which checkForRecursion
            // keeps.
            if (childGroupID == deleteGroupID)
            {
                return true;
            } 
            else if (childGroupID == -1)
                return false;
            else
            {
                int childGroupIDToCheck = childGroupID;

                while (childGroupIDToCheck != -1)
                {
                    // Two loads per step: the group being checked, then its parent. Example: with
                    // 9 under 5 under -1, ContainsGroup(5, 9) loads 9, then its parent 5, and
                    // returns true.
                    PersonnelGroups pParentGroup = new PersonnelGroups();

                    pParentGroup.LoadByPrimaryKey(childGroupIDToCheck);

                    PersonnelGroups pGrandfatherGroup = new PersonnelGroups();

                    pGrandfatherGroup.LoadByPrimaryKey(pParentGroup.ParentPersonnelGroup_ID);

                    if (pGrandfatherGroup.PersonnelGroupID == deleteGroupID)
                        return true;
                    else
                        childGroupIDToCheck = pGrandfatherGroup.PersonnelGroupID;
                    
                }

                return false;

            }
        }

        /// <summary>
        /// Throws if proposedParentID is itemID or any descendant of it. Depth first, one query per
        /// group visited. Example: with 7 under 2 and 9 under 7, setting 2's parent to 9 reaches
        /// child 9 of 7 and throws.
        /// </summary>
        private void checkForRecursion(int itemID, int proposedParentID)
        {
            // throw an exception if the parent of this group is either itself, or a child of itself

                if (itemID == proposedParentID)
                    throw new RecursivePersonnelGroupException();

                // grab all its children, and check for recursion
                PersonnelGroups r = new PersonnelGroups();

                r.Where.ParentPersonnelGroup_ID.Value = itemID;
                r.Where.ParentPersonnelGroup_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;

                r.Query.Load();

                // A leaf has no descendants, and the self-parent case is already handled above.
                if (r.RowCount == 0)
                    // nothing to check
                    return;
                else
                {
                    // do a recursive check of the all the children
                    do
                    {                        
                        // if the proposed parent is a child of this parent, then recursion is bad
                        if (proposedParentID == r.PersonnelGroupID)
                            throw new RecursivePersonnelGroupException("A personnel group cannot be set to a subgroup of itself.");
                        
                        // only need to check the child against the proposed parent
                        checkForRecursion(r.PersonnelGroupID, proposedParentID);

                    } while (r.MoveNext());
                }
            

        }

        /// <summary>
        /// gets a collection of child group IDs for a specified personnel group ID
        /// </summary>
        /// <param name="ParentGroupID"></param>
        /// <param name="ClearList"></param>
        /// <returns></returns>
        public static Hashtable GetChildGroups(int ParentGroupID, bool ClearList) {

            // clear the local list unless specified
            if (ClearList)
                childGroups = new Hashtable();

            PersonnelGroups pg = new PersonnelGroups();            
            
            pg.Where.ParentPersonnelGroup_ID.Value = ParentGroupID;
            pg.Where.ParentPersonnelGroup_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;


            if (pg.Query.Load() && (pg.RowCount > 0))
            {
                do 
                {
                    childGroups.Add(pg.PersonnelGroupID,pg.PersonnelGroupName);
                    GetChildGroups(pg.PersonnelGroupID,false);
                } 
                while (pg.MoveNext());

            }

            return childGroups;
        }

        private static Hashtable childGroups = new Hashtable();

        /// <summary>
        /// returns array of child PersonnelGroupIDs.  recursive.
        /// </summary>
        /// <param name="PersonnelGroupID"></param>
        /// <returns></returns>
        public static ArrayList GetChildGroups(int PersonnelGroupID)
        {
            PersonnelGroups p = new PersonnelGroups();
			ArrayList aryPGIDs = new ArrayList();

            p.Where.ParentPersonnelGroup_ID.Value = PersonnelGroupID;
            p.Where.ParentPersonnelGroup_ID.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;                

            p.Query.Load();
            if (p.RowCount > 0)
            {
                do
                {
                    aryPGIDs.Add(p.PersonnelGroupID);
                    aryPGIDs.AddRange(GetChildGroups(p.PersonnelGroupID));
                } while (p.MoveNext());
            }
            
            return aryPGIDs;
        }

        public static string GetPersonnelGroupNameByID(int PersonnelGroupID)
        {
			string retVal = string.Empty;
			
			// -1 returns an empty string without a query, and an ID with no row also gives an
			// empty string.
			if (PersonnelGroupID == -1)
				return retVal;
			
    		PersonnelGroups pg = new PersonnelGroups();
    		
            pg.LoadByPrimaryKey(PersonnelGroupID);

            if (pg.RowCount > 0)
                retVal = pg.PersonnelGroupName;

            return retVal;
        }

        /// <summary>
        /// Written to the audit log entries after Save. It defaults to "Data Entry", and the
        /// importer sets "Import".
        /// </summary>
        public string AuditSource
        {
            get
            {
                return auditSource;
            }
            set
            {
                auditSource = value;
            }
        }

    }

	/// <summary>
	/// Thrown by checkForRecursion when a group would become its own ancestor.
	/// </summary>
	public class RecursivePersonnelGroupException : ApplicationException
	{
		public RecursivePersonnelGroupException() : base()
		{}
		public RecursivePersonnelGroupException(String s) : base(s)
		{}
		public RecursivePersonnelGroupException(String s, Exception ex) : base(s,ex)
		{}
        
	}

}
