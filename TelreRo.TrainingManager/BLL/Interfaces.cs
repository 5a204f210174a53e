/*
 * Declares the contract for importers that check a source file and then import business records,
 * raising events as records and fields are imported or skipped, plus the template kinds.
 */
using System;
using System.Collections;

namespace TelreRo.TrainingManager.BLL
{
    public interface IBusinessEntityImporter
    {
        event System.EventHandler RecordImported;
        event System.EventHandler RecordSkipped;
        event System.EventHandler FieldSkipped;
        event System.EventHandler ImportStarted;
        event System.EventHandler ImportCompleted;

        bool CheckSourceFile();
        void BeginImporting();

        string SourceFileErrors { get; set; }
        Hashtable SourceFileWarnings { get; set; }
        string SourceFileWarningsDetail { get; set; }

    }

    public enum TemplateType { JobRole = 3, Individual = 4, Group = 5 }
}
