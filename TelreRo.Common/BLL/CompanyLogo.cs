/*
 * Holds one company logo as static state and stores it in the file attachments table as the row
 * whose RecordType is "Logo". Reading Image loads that row lazily through LoadLogo, which sets
 * LogoName and the decoded image. Save writes the current image back as PNG bytes with LogoName,
 * and adds the row first when none exists.
 */
using System;
using System.Drawing;
#region  InsertCopy.Inserts.Common.CompanyLogo.section.0
using System.IO;
using TelreRo.Common.DAL;
#endregion
namespace TelreRo.Common.BLL
{
    public static class CompanyLogo
    {
        #region  InsertCopy.Inserts.Common.CompanyLogo.fields.0

        private static Image image;

        private static string logoName;

        #endregion

        #region InsertCopy.Inserts.Common.CompanyLogo.static.0

        public static Image Image
        {
            get
            {
                // A null field triggers a load on every read, so when no Logo row exists or its
                // bytes fail to decode, each access queries the database again.
                if (image == null)
                {
                    LoadLogo();
                }
                return image;
            }
            set
            {
                image = value;
            }
        }

        public static string LogoName
        {
            get
            {
                return logoName;
            }
            set
            {
                logoName = value;
            }
        }

        public static void LoadLogo()
        {
            FileAttachments fileAttachmentsQuery = new FileAttachments(TelreRoDatabase.ConnectionString);
            fileAttachmentsQuery.Where.RecordType.Value = "Logo";
            fileAttachmentsQuery.Where.RecordType.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            if (fileAttachmentsQuery.Query.Load())
            {
                LogoName = fileAttachmentsQuery.FileName;
                // The stream is not disposed because GDI+ reads from an image's source stream for
                // as long as the image is in use.
                MemoryStream theBytes = new MemoryStream(fileAttachmentsQuery.FileData);
                try
                {
                    // Bytes that FromStream cannot decode make it throw ArgumentException, which
                    // is swallowed; the image stays null while LogoName is already set.
                    Image = Image.FromStream(theBytes);
                }
                catch (ArgumentException) { }
            }
        }

        public static void Save()
        {
            FileAttachments fileAttachments = new FileAttachments(TelreRoDatabase.ConnectionString);
            fileAttachments.Where.RecordType.Value = "Logo";
            fileAttachments.Where.RecordType.Operator = MyGeneration.dOOdads.WhereParameter.Operand.Equal;
            // An existing Logo row is updated in place; when Load finds none, a new row is added
            // with Record_ID -1.
            if (!fileAttachments.Query.Load())
            {
                fileAttachments.AddNew();
                fileAttachments.RecordType = "Logo";
                fileAttachments.Record_ID = -1;
            }

            MemoryStream theBytes = new MemoryStream();
            try
            {
                // The image is re-encoded as PNG whatever format it was loaded from.
                image.Save(theBytes, System.Drawing.Imaging.ImageFormat.Png);

            }
            catch (NullReferenceException)
            {
                fileAttachments.SetColumnNull("FileData");
                fileAttachments.FileName = string.Empty;
            }
            if (theBytes != null)
            {
                fileAttachments.FileData = theBytes.ToArray();
            }
            fileAttachments.FileName = LogoName;
            fileAttachments.Save();
        }

        #endregion
    }
}
