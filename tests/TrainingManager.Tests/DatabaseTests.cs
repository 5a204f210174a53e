/*
 * Checks that a person saved through the business layer can be loaded back by primary key from a
 * new test database.
 */
using TelreRo.TrainingManager.BLL;
using Xunit;

namespace TelreRo.TrainingManager.Tests
{
    // J1: a database built from the schema script, reached through TelreRoDatabase's settings.
    public class DatabaseTests
    {
        [Fact]
        public void PersonnelRecordIsSavedAndLoadedBack()
        {
            TestDatabase db = new TestDatabase();
            Personnel p = TestDatabase.NewPerson("Grace", "Hopper", "ghopper");
            p.AutoBarcode = false;
            p.PersonnelBarcode = "E-100";
            p.Save();

            Personnel loaded = new Personnel();
            Assert.True(loaded.LoadByPrimaryKey(p.PersonnelID));
            Assert.Equal("Hopper", loaded.LastName);
            Assert.Equal("E-100", loaded.PersonnelBarcode);
            // Two records: the one a new test database already holds, plus the one saved here.
            Assert.Equal(2, Personnel.TotalRecordCount);
        }
    }
}
