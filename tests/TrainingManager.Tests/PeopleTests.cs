/*
 * Covers the personnel business rules against a new test database that already holds one system
 * administrator, db.AdminID, who is also the current user. The tests cover user rights that follow
 * system roles, save checks and automatic personnel numbers, protection of the logged-in user and
 * the last system administrator, supervisor reassignment and batch calls, job roles, the personnel
 * group tree, and the personnel views. Several tests change the static Personnel.CurrentUser, so
 * later saves in the same test are checked against that user's rights.
 */
using System;
using System.Collections;
using System.Data;
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests;

// J2 users and rights, J3 personnel records, J4 job roles, J5 personnel groups, J6 personnel views.
public class PeopleTests
{
    /// <summary>
    /// Marks the person as employed, which the active-only views and loads below rely on.
    /// </summary>
    static Personnel Saved(string first, string last, string login)
    {
        Personnel p = TestDatabase.NewPerson(first, last, login);
        p.IsEmployed = true;
        p.Save();
        return p;
    }

    /// <summary>
    /// AutoBarcode is turned off so the given number is saved. An empty or duplicate number makes
    /// Save throw.
    /// </summary>
    static Personnel Numbered(string number)
    {
        Personnel p = TestDatabase.NewPerson("Num", "Bered", null);
        p.AutoBarcode = false;
        p.PersonnelBarcode = number;
        p.Save();
        return p;
    }

    static PersonnelSystemRoles GiveRole(int personnelID, int roleID)
    {
        PersonnelSystemRoles r = new PersonnelSystemRoles();
        r.AddNew();
        r.Personnel_ID = personnelID;
        r.SystemRole_ID = roleID;
        r.Save();
        return r;
    }

    static Personnel Load(int personnelID)
    {
        Personnel p = new Personnel();
        p.LoadByPrimaryKey(personnelID);
        return p;
    }

    /// <summary>
    /// Loads a fresh copy of the stored record, applies the change, and expects Save to throw T.
    /// </summary>
    static void SaveFails<T>(int personnelID, Action<Personnel> change) where T : Exception
    {
        Personnel p = Load(personnelID);
        change(p);
        Assert.Throws<T>(() => p.Save());
    }

    /// <summary>
    /// A parent of -1 places the group directly under the top-level group, which itself has ID -1.
    /// </summary>
    static int NewGroup(string name, int parentID)
    {
        PersonnelGroups g = new PersonnelGroups();
        g.AddNew();
        g.PersonnelGroupName = name;
        g.ParentPersonnelGroup_ID = parentID;
        g.Save();
        return g.PersonnelGroupID;
    }

    [Fact]
    public void UserRightsFollowSystemRolesAndGuardSaves()
    {
        TestDatabase db = new TestDatabase();
        Personnel bob = Saved("Bob", "Builder", "bob");
        TrainingManagerUser user = new TrainingManagerUser("bob");
        // Bob has no system role yet, so he holds neither right.
        Assert.False(user.IsSystemAdministrator || user.IsTrainingRecordsAdministrator);

        // Role 20 makes Bob a training records administrator, as the next assertion shows.
        PersonnelSystemRoles role = GiveRole(bob.PersonnelID, 20);
        Assert.True(user.IsTrainingRecordsAdministrator);   // refreshed through SystemRoleChanged
        Assert.False(user.IsSystemAdministrator);
        // After the role row is deleted, the same user object loses the right again.
        role.MarkAsDeleted();
        role.Save();
        Assert.False(user.IsTrainingRecordsAdministrator);

        Personnel.CurrentUser = user;
        // A current user without a role cannot save a personnel record.
        Assert.Throws<TrainingRecordAccessDeniedException>(() => TestDatabase.NewPerson("No", "Rights", null).Save());
        Personnel.CurrentUser = null;   // nobody logged in: a template user without rights
        Assert.Throws<TrainingRecordAccessDeniedException>(() => TestDatabase.NewPerson("No", "One", null).Save());
        Assert.Throws<InvalidLoginNameException>(() => new TrainingManagerUser(""));
    }

    [Fact]
    public void PersonnelSaveRulesAndAutomaticNumber()
    {
        TestDatabase db = new TestDatabase();
        Personnel auto = TestDatabase.NewPerson("Auto", "Number", "auto");
        auto.Notes = "first aid certified";
        int saved = 0;
        auto.PersonnelSaved += (s, e) => saved++;
        auto.Save();
        Assert.Equal(1, saved);
        // The automatic number is "PSN" plus the ID padded to seven digits. For example, ID 2
        // gives PSN0000002.
        Assert.Equal("PSN" + auto.PersonnelID.ToString().PadLeft(7, '0'), auto.PersonnelBarcode);
        Assert.Equal(DataRowState.Unchanged, auto.RowState);
        Assert.Equal("first aid certified", Load(auto.PersonnelID).Notes);
        // A person saved without notes reads back an empty string, not null.
        Assert.Equal(string.Empty, Load(Saved("No", "Notes", null).PersonnelID).Notes);

        Assert.Equal("E-1", Numbered("E-1").PersonnelBarcode);
        // A blank first name and an empty last name fail. The first name's single space counts as
        // empty.
        Assert.Throws<MissingFirstAndLastNameException>(() => TestDatabase.NewPerson(" ", "", null).Save());
        Assert.Throws<InvalidPersonnelNumberException>(() => Numbered("E-1"));
        Assert.Throws<MissingPersonnelNumberException>(() => Numbered(""));
        // Login "auto" is already taken by the first person.
        Assert.Throws<DuplicateLoginNameException>(() => TestDatabase.NewPerson("Dup", "Login", "auto").Save());
        // Changing an existing record to another person's number also fails.
        SaveFails<InvalidPersonnelNumberException>(auto.PersonnelID, p => p.PersonnelBarcode = "E-1");
        // The administrator, Auto, No Notes and E-1 make 4. None of the failed saves added a
        // record.
        Assert.Equal(4, Personnel.TotalRecordCount);
    }

    [Fact]
    public void LoggedInUserAndLastSystemAdministratorAreProtected()
    {
        TestDatabase db = new TestDatabase();
        Personnel me = Load(db.AdminID);
        me.IsEmployed = true;
        me.Save();
        // The administrator is the logged-in user. Making them inactive, deleting them, or
        // clearing their login is refused.
        SaveFails<AttemptToRemoveLoggedInUserException>(db.AdminID, p => p.IsEmployed = false);
        SaveFails<AttemptToRemoveLoggedInUserException>(db.AdminID, p => p.MarkAsDeleted());
        SaveFails<InvalidLoginNameException>(db.AdminID, p => p.LOGINNAME = "");
        me = Load(db.AdminID);
        me.LOGINNAME = "ada";
        me.Save();
        // Renaming the login on the record also changes the static current user.
        Assert.Equal("ada", Personnel.CurrentUser.LOGINNAME);
        Assert.True(Personnel.CurrentUser.IsSystemAdministrator);

        // a training records administrator cannot remove the only active system administrator
        GiveRole(Saved("Bob", "Builder", "bob").PersonnelID, 20);
        Personnel.CurrentUser = new TrainingManagerUser("bob");
        // The administrator is the only active system administrator, so a training records
        // administrator cannot make them inactive or delete them.
        Assert.True(Personnel.OnlyOneActiveSysAdminInDatabase());
        SaveFails<CannotRemoveLastSystemAdministratorException>(db.AdminID, p => p.IsEmployed = false);
        SaveFails<CannotRemoveLastSystemAdministratorException>(db.AdminID, p => p.MarkAsDeleted());
    }

    [Fact]
    public void DirectReportsAndBatchCalls()
    {
        TestDatabase db = new TestDatabase();
        Personnel sue = Saved("Sue", "Super", null), sam = Saved("Sam", "Super", null);
        Personnel e1 = Saved("Eve", "One", null), e2 = Saved("Ed", "Two", null);
        // Sue becomes the supervisor of both Eve and Ed.
        e1.SUPERVISOR_ID = e2.SUPERVISOR_ID = sue.PersonnelID;
        e1.Save();
        e2.Save();
        Assert.True(sue.HasDirectReports());
        Assert.False(Personnel.HasDirectReports(sam.PersonnelID));

        // Both reports move to Sam, and Sam is flagged as a supervisor.
        Personnel.ReassignDirectReports(sue.PersonnelID, sam.PersonnelID);
        Assert.False(Personnel.HasDirectReports(sue.PersonnelID));
        Assert.True(Load(sam.PersonnelID).IsSupervisor);
        // Passing -1 as the new supervisor clears the supervisor column.
        Personnel.ReassignDirectReports(sam.PersonnelID, -1);
        Assert.True(Load(e1.PersonnelID).IsColumnNull(Personnel.ColumnNames.SUPERVISOR_ID));

        Assert.Equal("One, Eve (" + e1.PersonnelBarcode + ")", Personnel.GetPersonnelNameAndNumberByID(e1.PersonnelID));
        // An unknown ID gives an empty string.
        Assert.Equal("", Personnel.GetPersonnelNameAndNumberByID(-1));

        // The batch calls take a Hashtable whose keys are personnel IDs. The values are left null.
        Hashtable both = new Hashtable { { e1.PersonnelID, null }, { e2.PersonnelID, null } };
        int listChanged = 0;
        ArrayList deleted = new ArrayList();
        EventHandler onList = (s, e) => listChanged++;
        // The deleted event passes the Hashtable as sender, so the handler collects its keys.
        EventHandler onDeleted = (s, e) => deleted.AddRange(((Hashtable)s).Keys);
        Personnel.PersonnelListChanged += onList;
        Personnel.SetPersonnelInactive(both);
        Personnel.PersonnelListChanged -= onList;
        Assert.False(Personnel.BatchUpdateInProgress);
        Assert.Equal(3, listChanged);   // one per save and one when the batch ends
        Personnel active = new Personnel();
        active.LoadActive();
        Assert.Equal(2, active.RowCount);   // Sue and Sam (the administrator has no status)

        Personnel.PersonnelDeleted += onDeleted;
        Personnel.DeletePersonnel(both);
        Personnel.PersonnelDeleted -= onDeleted;
        Assert.False(Personnel.BatchUpdateInProgress);
        Assert.True(deleted.Count == 2 && deleted.Contains(e1.PersonnelID) && deleted.Contains(e2.PersonnelID));
        // The administrator, Sue and Sam remain after both reports are deleted.
        Assert.Equal(3, Personnel.TotalRecordCount);
    }

    [Fact]
    public void JobRolesSummariesAndFilters()
    {
        TestDatabase db = new TestDatabase();
        PickListValues roles = new PickListValues();
        foreach (string name in new[] { "Welder", "Nurse" })
        {
            // Two rows are added before one Save. Rewind then reads their new IDs in insert order.
            roles.AddNew();
            roles.PickList_ID = PickList.JobRoles;
            roles.DisplayText = name;
            roles.SortValue = 0;
        }
        roles.Save();
        roles.Rewind();
        int welder = roles.PickListValueID;
        roles.MoveNext();
        int nurse = roles.PickListValueID;
        Assert.Equal("Nurse", PickListValues.GetJobRoleNameByID(nurse));

        Personnel a = Saved("Ann", "A", null), b = Saved("Ben", "B", null);
        a.SetJobRoles(new ArrayList { welder, nurse });
        // The ID summary joins the role IDs with ", " in the order given, and the name summary
        // does the same with the names.
        Assert.Equal(welder + ", " + nurse, a.JOBROLEIDSUMMARY);
        Assert.Equal("Welder, Nurse", a.JOBROLESUMMARY);
        b.SetJobRoles(new ArrayList { welder });
        // SetJobRoles replaces a person's roles, so Ann ends up with Nurse only.
        a.SetJobRoles(new ArrayList { nurse });
        Assert.Equal(nurse.ToString(), Load(a.PersonnelID).JOBROLEIDSUMMARY);

        // renaming a job role updates the summaries of its holders (UpdateRelatedJobRoles)
        roles.LoadByPrimaryKey(nurse);
        roles.DisplayText = "Head Nurse";
        roles.Save();
        Assert.Equal("Head Nurse", Load(a.PersonnelID).JOBROLESUMMARY);

        PersonnelDataViewWithSystemRoles people = new PersonnelDataViewWithSystemRoles();
        people.LoadAll();
        people.FilterByJobRoleID(welder);
        // Only Ben still holds Welder, so the filter leaves one row.
        Assert.Equal(1, people.RowCount);
        Assert.Equal(b.PersonnelID, people.DefaultView[0]["PERSONNELID"]);

        Transcript t = new Transcript();
        foreach (int pid in new[] { a.PersonnelID, b.PersonnelID, db.AdminID })
        {
            t.AddNew();
            t.Personnel_ID = pid;
            // The transcript rows point at session -1 and only serve the job-role filter. The
            // administrator has no job role.
            t.ClassSession_ID = -1;
            t.Status_ID = 2;
        }
        t.Save();
        TranscriptView tv = new TranscriptView();
        tv.LoadAll();
        tv.FilterByJobRoleID(nurse);
        // Only Ann holds Nurse, so one transcript row remains.
        Assert.Equal(1, tv.RowCount);
        Assert.Equal(a.PersonnelID, tv.DefaultView[0]["PERSONNELID"]);
    }

    [Fact]
    public void PersonnelGroupsTreeAuditAndChildPersonnel()
    {
        TestDatabase db = new TestDatabase();
        int plant = NewGroup("Plant", -1);
        PersonnelGroups g = new PersonnelGroups();
        g.AddNew();
        g.PersonnelGroupName = "Shift A";
        g.ParentPersonnelGroup_ID = plant;
        g.AddNew();
        g.PersonnelGroupName = "Crew";
        g.ParentPersonnelGroup_ID = -1;
        // The first save inserts Shift A under Plant and Crew under the top group.
        g.Save();
        g.Rewind();
        int shift = g.PersonnelGroupID;
        g.MoveNext();
        int crew = g.PersonnelGroupID;
        // Crew is moved under Shift A, giving the tree Plant > Shift A > Crew.
        g.ParentPersonnelGroup_ID = shift;
        g.Save();   // a two-row insert, then an update

        Assert.Equal(2, PersonnelGroups.GetChildGroups(plant, true).Count);
        // Both descendants are listed, the child before the grandchild.
        Assert.Equal(new ArrayList { shift, crew }, PersonnelGroups.GetChildGroups(plant));
        Assert.Equal("Crew", PersonnelGroups.GetPersonnelGroupNameByID(crew));

        AuditTrailLog log = new AuditTrailLog();
        log.LoadAll();
        // The update that moved Crew was logged under the current user's login, "admin".
        log.Filter = "RECORDTYPE = 'PersonnelGroups' AND RECORDSYSTEMID = " + crew + " AND ACTION = 'Update'";
        Assert.Equal(1, log.RowCount);
        Assert.Equal("admin", log.APPUSERLOGIN);

        Personnel a = TestDatabase.NewPerson("Ann", "A", null), b = TestDatabase.NewPerson("Ben", "B", null);
        a.PersonnelGroup_ID = crew;
        b.PersonnelGroup_ID = plant;
        a.Save();
        b.Save();
        g.LoadByPrimaryKey(plant);
        // Only Ben sits directly in Plant, since Ann is two levels down in Crew.
        Assert.Equal(1, g.GroupMemberCount);
        // With true, people in descendant groups are included: Ann in Crew and Ben in Plant. Each
        // maps to their display name and number.
        Hashtable all = Personnel.GetChildPersonnel(plant, true);
        Assert.Equal(2, all.Count);
        Assert.Equal(a.DisplayNameAndNumber, all[a.PersonnelID]);
        Assert.Single(Personnel.GetChildPersonnel(plant, false));

        g.ParentPersonnelGroup_ID = crew;
        // Plant cannot move under its own descendant Crew, nor under itself.
        Assert.Throws<RecursivePersonnelGroupException>(() => g.Save());
        g.LoadByPrimaryKey(plant);
        g.ParentPersonnelGroup_ID = plant;
        Assert.Throws<RecursivePersonnelGroupException>(() => g.Save());

        Hashtable deleted = null;
        EventHandler onDeleted = (s, e) => deleted = (Hashtable)s;
        g.LoadByPrimaryKey(crew);
        g.MarkAsDeleted();
        PersonnelGroups.PersonnelGroupDeleted += onDeleted;
        g.Save();
        PersonnelGroups.PersonnelGroupDeleted -= onDeleted;
        // The deleted event passes a Hashtable of group IDs as sender.
        Assert.True(deleted.ContainsKey(crew));
        // The name lookup for a deleted group gives an empty string.
        Assert.Equal("", PersonnelGroups.GetPersonnelGroupNameByID(crew));
    }

    [Fact]
    public void GroupDeleteProtectsTopGroupCurrentUserAndLastAdministrator()
    {
        TestDatabase db = new TestDatabase();
        PersonnelGroups g = new PersonnelGroups();
        g.LoadByPrimaryKey(-1);
        g.MarkAsDeleted();
        // Deleting the top-level group, ID -1, is refused with this message.
        Assert.Equal("Cannot delete the top level group", Assert.Throws<ApplicationException>(() => g.Save()).Message);

        int office = NewGroup("Office", -1);
        Personnel admin = Load(db.AdminID);
        // The administrator sits in Desk, which lies under Office, so deleting Office would remove
        // them.
        admin.PersonnelGroup_ID = NewGroup("Desk", office);
        admin.Save();
        // another system administrator outside the group: only the current user is protected
        Personnel sys = Saved("Sys", "Two", "sys");
        GiveRole(sys.PersonnelID, 19);
        g.LoadByPrimaryKey(office);
        g.MarkAsDeleted();
        // Another system administrator exists, but deleting the group that holds the logged-in
        // user is still refused.
        Assert.Throws<AttemptToRemoveLoggedInUserException>(() => g.Save());

        GiveRole(Saved("Bob", "Builder", "bob").PersonnelID, 20);
        sys.PersonnelGroup_ID = office;
        sys.Save();
        // Sys is moved into Office, so both system administrators sit under it. With Bob as
        // current user, deleting Office would leave no system administrator.
        Personnel.CurrentUser = new TrainingManagerUser("bob");
        g.LoadByPrimaryKey(office);
        g.MarkAsDeleted();
        Assert.Throws<CannotRemoveLastSystemAdministratorException>(() => g.Save());
    }

    [Fact]
    public void PersonnelViewsListPeopleSupervisorsAndTrainers()
    {
        TestDatabase db = new TestDatabase();
        Personnel sid = Saved("Sid", "Sup", null), old = Saved("Old", "Sup", null);
        sid.IsSupervisor = sid.IsTrainer = old.IsSupervisor = old.IsTrainer = true;
        old.IsEmployed = false;
        sid.Save();
        old.Save();
        Personnel wes = TestDatabase.NewPerson("Wes", "Worker", null);
        wes.IsEmployed = true;
        wes.SUPERVISOR_ID = sid.PersonnelID;
        wes.Save();

        PersonnelDataView v = new PersonnelDataView(wes.PersonnelID);
        Assert.Equal("Worker, Wes", v.DISPLAYNAME);
        Assert.Equal("Sup, Sid", v.SupervisorDisplayName);
        // The nullable ID returns the supervisor ID as a string, and it is null when no group is
        // set.
        Assert.Equal(sid.PersonnelID.ToString(), v.NullableSupervisorID);
        Assert.Null(v.NullablePersonnelGroupID);
        v.ConvertUTCToLocalTime();
        Assert.Equal(wes.DateCreated.ToLocalTime(), v.DATECREATED, TimeSpan.FromSeconds(1));
        // Sid has no supervisor, so the name reads "N/A".
        Assert.Equal("N/A", new PersonnelDataView(sid.PersonnelID).SupervisorDisplayName);
        v.LoadPersonnelByID(sid.PersonnelID);
        Assert.Equal("Sup, Sid", v.DISPLAYNAME);

        v = new PersonnelDataView();
        v.LoadActiveSupervisors();
        // Only Sid is an active supervisor. Passing Old's ID adds Old even though Old is inactive.
        Assert.Equal(1, v.RowCount);
        v.LoadActiveSupervisors(old.PersonnelID);
        Assert.Equal(2, v.RowCount);
        v.LoadActiveTrainers();
        Assert.Equal(1, v.RowCount);
        // Passing Wes's ID adds Wes to the trainers even though he is not a trainer.
        v.LoadActiveTrainers(wes.PersonnelID);
        Assert.Equal(2, v.RowCount);

        PersonnelDataViewWithSupv vs = new PersonnelDataViewWithSupv(wes.PersonnelID);
        Assert.Equal(sid.DisplayNameAndNumber, vs.DefaultView[0]["SUPERVISORNAMEANDNUMBER"]);
        vs = new PersonnelDataViewWithSupv();
        vs.LoadActive();
        // Sid and Wes are active. Old is not employed.
        Assert.Equal(2, vs.RowCount);

        Assert.Equal(1, new PersonnelDataViewWithJobRoles(wes.PersonnelID).RowCount);
        PersonnelDataViewWithJobRoles vj = new PersonnelDataViewWithJobRoles();
        vj.LoadActive();
        Assert.Equal(2, vj.RowCount);

        PersonnelDataViewWithSystemRoles vr = new PersonnelDataViewWithSystemRoles(db.AdminID);
        // The role flags come back as "Yes" or "No" text.
        Assert.Equal("Yes", vr.DefaultView[0]["ISSYSTEMADMINISTRATOR"]);
        Assert.Equal("No", vr.DefaultView[0]["ISTRAININGRECORDSADMINISTRATOR"]);
    }
}
