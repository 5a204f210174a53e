using TelreRo.Common.DAL;
using TelreRo.Common.BLL;

namespace TelreRo.TrainingManager.BLL.DataUpdates
{
    public class DataUpdateManager
    {
        public DataUpdateManager()
        {
        }

        /// <summary>
        /// Reads the live SchemaVersion.DatabaseVersion, so this has to run before the DDL raises
        /// that number.
        /// </summary>
        public static void ApplyRequiredPreDDLUpdates()
        {
            // data updates to bring version 7 DB up to version 8 required for 
            // version 8 DB design to be applied, BUT that need to be done to the 
            // database prior to the DB Design needing to be applied
            if (SchemaVersion.DatabaseVersion < 8) { DataUpdate1.Execute(); }
        }

        /// <summary>
        /// Each step runs whenever the starting version is below its threshold, so steps add up and
        /// run oldest first. A database starting at 25 runs DataUpdate4, 5, 6 and then 7, and skips
        /// 2 and 3.
        /// </summary>
        public static void ApplyRequiredPostDDLUpdates(int originalSchemaVersion)
        {
            // If there is no Record the database will be created from the 
            // database builder; no updates needed
            if (originalSchemaVersion == 0) { return; }
            // data updates to bring version 8.x DB up to version 9 
            if (originalSchemaVersion < 9) { DataUpdate2.Execute(); }

            // data updates to bring version 8.x DB up to version 22 required for 
            // version 22 DB design to be applied
            if (originalSchemaVersion < 22) { DataUpdate3.Execute(); }

            // data updates to bring version 22 through 27 DB up to version 28 
            // (v. 3.1.8.1 of software)
            if (originalSchemaVersion < 28) { DataUpdate4.Execute(); }

            // data updates to bring version 28 through version 30 DB up to version 31 
            if (originalSchemaVersion < 31) { DataUpdate5.Execute(); }

            // data updates to bring version 31 through 59 DB up to version 60 
            if (originalSchemaVersion < 60) { DataUpdate6.Execute(); }

            // data updates to bring version 60 through 79 DB up to version 80 
            if (originalSchemaVersion < 80) { DataUpdate7.Execute(); }
        }
    }
}
