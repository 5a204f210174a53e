using System;
using System.Data;
using System.Collections;
using MyGeneration.dOOdads;

using TelreRo.TrainingManager.DAL;

namespace TelreRo.TrainingManager.BLL
{
    /// <summary>
    /// BLL for operations related to CourseCategory.
    /// </summary>
        public class CourseCategory : _CourseCategory
        {
            #region Constructors
                /// <summary>
                /// Constructor.
                /// </summary>
                public CourseCategory()
                {
                    this.ConnectionString = Common.DAL.TelreRoDatabase.ConnectionString;
                }
                #endregion Constructors

            #region Events
                /// <summary>
                /// Occurs when course category gets saved.
                /// </summary>
                public static event System.EventHandler CourseCategorySaved;
                #endregion Events

            #region Properties

                private string auditSource = "Data Entry";

                /// <summary>
                /// Gets/sets auditSource property.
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

                /// <summary>
                /// Overrides CourseCategoryName property, limiting it to 50 characters.
                /// </summary>
                public override string CourseCategoryName
                {
                    get
                    {
                        return base.CourseCategoryName;
                    }
                    set
                    {
                        // A null value fails on Length. Longer names are cut to 50 characters
                        // silently rather than rejected.
                        if(value.Length > 50)
                        {
                            base.CourseCategoryName = value.Substring(0,50);
                        }
                        else
                        {
                            base.CourseCategoryName = value;
                        }
                    }
                }
                #endregion Properties

            #region TransactionLog

                /// <summary>
                /// Sets course category DateUpdated field to current date and the course category TransactionID field to unique TransactionID.  
                /// </summary>   
                public override void Save()
                {
                    Authorization.CheckModifyPriviliges();

                    //perform transaction audit
                    int transactionID = AuditTrailLog.UniqueID;
                    // Deleted rows keep their own original TransactionIDs. Storing them as keys
                    // removes duplicates, so each log entry is updated once.
                    Hashtable deletedTransactionIDs = new Hashtable();

                    #region Save Current Row Added/Modified/Deleted

                    // When the current row is deleted, the rewind is skipped and the loop starts
                    // from the current row.
                    if(DataRow.RowState != DataRowState.Deleted)
                        this.Rewind();

                    do
                    {
                        switch(DataRow.RowState)
                        {
                            case DataRowState.Added:
                                this.DateCreated = System.DateTime.UtcNow;
                                this.DateUpdated = System.DateTime.UtcNow;
                                this.TransactionID = transactionID;
                                break;
                            case DataRowState.Modified:
                                this.DateUpdated = System.DateTime.UtcNow;
                                this.TransactionID = transactionID;
                                break;
                            case DataRowState.Deleted:
                                deletedTransactionIDs[Convert.ToInt32(DataRow[ColumnNames.TransactionID, DataRowVersion.Original])] = null;
                                break;
                        }

                        if(DataRow.RowState != DataRowState.Deleted && DataRow.RowState != DataRowState.Unchanged)
                        {
                            // Only added or modified rows that already have an ID are checked, so
                            // a category cannot become its own ancestor.
                            if (!IsColumnNull(ColumnNames.CourseCategoryID))
                            {
                                checkForRecursion(this.CourseCategoryID, this.ParentCourseCategory_ID);
                            }
                        }
                    }
                    while(MoveNext());

                    base.Save();
                    #endregion Save Current Row Added/Modified/Deleted
                
                    // Audit entries and the event follow a successful base.Save only; an exception
                    // skips both.
                    AuditTrailLog.UpdateLogEntryWithUserDetails(transactionID, AuditSource);
                    foreach(int deletedTransactionID in deletedTransactionIDs.Keys)
                        AuditTrailLog.UpdateLogEntryWithUserDetails(deletedTransactionID, AuditSource);

                    if(CourseCategorySaved != null)
                        CourseCategorySaved(this, null);
                }
                #endregion TransactionLog

            #region Return Collection

                /// <summary>
                /// Returns Collection of Dictionary Entries Containing All Of Specified Category's Child Categories.
                /// </summary>
                /// <param name="ParentCategoryID">Specified Category.</param>
                /// <param name="ClearList">True to clear collection.  False to add to collection, and get child categories of child categories.</param>
                /// <returns>Returns Key Value Pair of Course Category ID, Course Category Name</returns>
                public static Hashtable GetChildCategories(int ParentCategoryID, bool ClearList)
                {
                    if(ClearList)
                    {
                        // The results live in a shared static table. A fresh table is assigned
                        // rather than cleared, so tables returned earlier stay intact.
                        childCategories = new Hashtable();
                    }

                    CourseCategory category = new CourseCategory();
                    category.Where.ParentCourseCategory_ID.Value = ParentCategoryID;
                    category.Where.ParentCourseCategory_ID.Operator = WhereParameter.Operand.Equal;

                    // Callers outside this method passing false append to the previous results.
                    // Hashtable.Add throws if the same category ID is reached twice.
                    if(category.Query.Load() && category.RowCount > 0)
                    {
                        do
                        {
                            //Category Has Child Categories, Add Child CategoryID To Collection
                            childCategories.Add(category.CourseCategoryID, category.CourseCategoryName);
                            // Recursive calls pass false so the descendants accumulate into the
                            // same table.
                            GetChildCategories(category.CourseCategoryID, false); //Recursive Call, To Add Sub Categories of Child Category To Collection
                        }
                        while(category.MoveNext());
                    }

                    return childCategories;
                }
                /// <summary>
                /// Returns ArrayList Containing All Child Categories of Specified Category (Recursive)
                /// </summary>
                /// <param name="CourseCategoryID">Course Category ID</param>
                /// <returns>ArrayList Containing All Child Categories of Specified Category</returns>
                public static ArrayList GetChildCategories(int CourseCategoryID)
                {
                    CourseCategory category = new CourseCategory();
                    ArrayList returnValue = new ArrayList();

                    category.Where.ParentCourseCategory_ID.Value = CourseCategoryID;
                    category.Where.ParentCourseCategory_ID.Operator = WhereParameter.Operand.Equal;
                    category.Query.Load();

                    if(category.RowCount > 0)
                    {
                        do
                        {
                            //Category Has Child Categories, Add Child CategoryID To ArrayList
                            returnValue.Add(category.CourseCategoryID);
                            returnValue.AddRange(GetChildCategories(category.CourseCategoryID)); //Recursive Call, To Add Sub Categories of Child Category To ArrayList
                        }
                        while(category.MoveNext());
                    }

                    return returnValue;
                }

                public static string GetCourseCategoryNameByID(int CourseCategoryID)
                {
                    string courseCategoryName = string.Empty;
                    // -1 means no category and returns an empty name without a query. An unknown
                    // ID also returns an empty name.
                    if (CourseCategoryID == -1)
                        return courseCategoryName;

                    CourseCategory courseCategory = new CourseCategory();
                    courseCategory.LoadByPrimaryKey(CourseCategoryID);

                    if (courseCategory.RowCount > 0)
                    {
                        courseCategoryName = courseCategory.CourseCategoryName;
                    }
                    return courseCategoryName;
                }
            #endregion Return Collection
        
            #region Helper

                /// <summary>
                /// Checks ParentCourseCategoryID and Recursively Checks ParentCourseCategoryID of all child categories to make sure
                /// they're not the same as current CourseCategoryID.  This prevents recursion.
                /// </summary>
                /// <param name="itemID">CourseCategoryID</param>
                /// <param name="proposedParentID">CourseCategory_ID</param>
                private void checkForRecursion(int itemID, int proposedParentID)
                {
                    // Walks every descendant of itemID with one query per node. It throws if the
                    // proposed parent is the item itself or any of its descendants.
                    if(itemID == proposedParentID)
                    {                
                        throw new RecursiveCourseCategoryException();
                    }

                    CourseCategory item = new CourseCategory();
                    item.Where.ParentCourseCategory_ID.Value = itemID;
                    item.Where.ParentCourseCategory_ID.Operator = WhereParameter.Operand.Equal;
				    item.Query.Load();

				    if(item.RowCount == 0)
					    return; //Specified Category Does Not Have Children, No point in recursion ... Return back to where we came from!
                    
                    //Make sure proposed parent id isn't any of the children's ids..
                    do
                    {
                        // check for the id - throw if yup
                        if(proposedParentID == item.CourseCategoryID)
                            throw new RecursiveCourseCategoryException("A Course Category cannot be set to a subcategory of itself.");

                        //The Specified Category Has Children, Reconsider So Forth And So On
                        checkForRecursion(item.CourseCategoryID, proposedParentID);
                    }
                    while(item.MoveNext());
                }
                #endregion Helper

            #region private
                private static Hashtable childCategories = new Hashtable();
                #endregion private
        }

        #region Exceptions
        /// <summary>
        /// Summary of RecursiveCourseCategoryException
        /// </summary>
        public class RecursiveCourseCategoryException : System.ApplicationException
        {
	        public RecursiveCourseCategoryException() : base() {}
	        public RecursiveCourseCategoryException( string s ) : base( s ) {}
	        public RecursiveCourseCategoryException( string s, Exception ex ) : base( s, ex ) {}
        }
        #endregion Exceptions
}
