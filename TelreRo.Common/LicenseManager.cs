/*
 * Static store for a single license key, kept encrypted in a one-row XML DataSet at
 * LicenseFilePath. Set the path, EncryptionKey, ProductName and ProductId before any access.
 * CurrentLicense rereads and decrypts the file on every read, creating it with a demo key when it
 * is missing. SaveLicense rewrites the value only when the encrypted key differs, then raises
 * Updated. CheckIfLicenseIsGenuine shows a message form when the stored key is not genuine.
 */
using System;
using System.Data;
using System.IO;
using TelreRo.Common.Forms;


namespace TelreRo.Common
{
    /// <summary>
    /// The private constructor and sealed class leave only the static members usable.
    /// </summary>
    public sealed class LicenseManager
    {
        /// <summary>
        /// SaveLicense raises this after writing a changed key, passing the new License as sender
        /// and null event args.
        /// </summary>
        public static event EventHandler Updated;

        private static string licenseFilePath;

        public static string LicenseFilePath
        {
            get { return licenseFilePath; }
            set { licenseFilePath = value; }
        }

        private static int productid;
        public static int ProductId
        {
            get { return productid; }
            set 
            { 
                productid = value;
                // Also publishes the product id as the software version string.
                Utilities.SoftwareVersion = value.ToString();
            }
        }

        private static string productname;
        public static string ProductName
        {
            get { return productname; }
            set { productname = value; }
        }

        /// <summary>
        /// Key passed to every Encrypt and Decrypt call in this class.
        /// </summary>
        private static string encryptionkey;
        public static string EncryptionKey
        {
            get { return encryptionkey; }
            set { encryptionkey = value; }
        }




        private LicenseManager()
        {

        }

        public static License CurrentLicense
        {
            get
            {
                // A missing file is first written with an encrypted "Uninitialized" value and then
                // overwritten with "DEMO", so a first read yields a demo license.
                if (!File.Exists(LicenseFilePath))
                {
                    GenerateUninitializedLicense();
                    InitializeTrialLicense();
                }

                DataSet myDataSet = new DataSet();
                myDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;

                myDataSet.ReadXml(LicenseFilePath);


                // Only the first row of the first table is used; its decrypted Value1 is paired
                // with the product id.
                License license = new License(Encryption64.Decrypt(myDataSet.Tables[0].Rows[0]["Value1"].ToString(), encryptionkey), productid);

                myDataSet.Dispose();

                return license;
            }
        }

        /// <summary>
        /// Throws on a null license. If the file is missing, SaveLicense creates it first. It
        /// writes the file and raises Updated only when the stored value differs from the newly
        /// encrypted key. A write-access failure is caught and shown in a message box instead of
        /// being thrown.
        /// </summary>
        public static void SaveLicense(License license)
        {
            if (license == null)
            {
                throw new ArgumentNullException("license");
            }

            DataSet license_file_dataset = new DataSet();
            license_file_dataset.Locale = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                if (!File.Exists(LicenseFilePath))
                {
                    GenerateUninitializedLicense();
                }

                license_file_dataset.ReadXml(LicenseFilePath);
                if (license_file_dataset.Tables[0].Rows[0]["Value1"].ToString() != Encryption64.Encrypt(license.KeyValue, encryptionkey))
                {
                    license_file_dataset.Tables[0].Rows[0]["Value1"] = Encryption64.Encrypt(license.KeyValue, encryptionkey);
                    license_file_dataset.Tables[0].AcceptChanges();


                    license_file_dataset.WriteXml(LicenseFilePath);
                    // This allows all forms and applications to be aware the the license changed.
                    // If the event is null, then no one will be notified.
                    if (Updated != null)
                        Updated((object)license, null);
                }
            }
            catch (UnauthorizedAccessException)
            {
                string 
                    strMessage = 
"The logged in user doesn't have access to write to the license file. Please log in to your computer as an administrator to enter the license key. Or, if you are using Windows VISTA or Windows 7, right-click on the application shortcut icon and select the option 'Run as Administrator'.";
                string 
                    strTitle = 
      @"Cannot access the license file.";
            MessageBoxInformation.Show (strMessage, strTitle);
        }
    }




/// <summary>
/// Replaces the first row's value with the encrypted "DEMO" key. The file must already exist; a
/// missing file is rethrown as FileNotFoundException with a fixed message.
/// </summary>
public static void InitializeTrialLicense()
        {
            DataSet myDataSet = new DataSet();
            myDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
            try
            {
                myDataSet.ReadXml(LicenseFilePath);
            }
            catch (System.IO.FileNotFoundException)
            {
                throw new System.IO.FileNotFoundException("The license file could not be found.");
            }

            myDataSet.Tables[0].Rows[0]["Value1"] = Encryption64.Encrypt("DEMO", encryptionkey);
            myDataSet.Tables[0].AcceptChanges();
            myDataSet.WriteXml(LicenseFilePath);
        }



/// <summary>
/// Writes a new file holding one "License" table with a single Value1 column and one row set to the
/// encrypted "Uninitialized" value. The DataSet is named after ProductName, which becomes the XML
/// root element.
/// </summary>
public static void GenerateUninitializedLicense()
        {
            DataSet myDataSet = new DataSet(ProductName);
            myDataSet.Locale = System.Globalization.CultureInfo.InvariantCulture;
            myDataSet.Tables.Add("License");
            myDataSet.Tables[0].Columns.Add("Value1");

            DataRow myDataRow = myDataSet.Tables[0].NewRow();

            myDataRow["Value1"] = Encryption64.Encrypt("Uninitialized", encryptionkey);


            myDataSet.Tables[0].Rows.Add(myDataRow);
            try
            {
                myDataSet.WriteXml(LicenseFilePath);
            }
            catch (UnauthorizedAccessException)
            {
                string strMessage = "The logged in user doesn't have access to write to the license file. Please log in to your computer as an administrator to enter the license key. Or, if you are using Windows VISTA or Windows 7, right-click on the application shortcut icon and select the option 'Run as Administrator'.";
                string strTitle = @"Cannot access the license file.";
                MessageBoxInformation.Show(strMessage, strTitle);
            }
        }

/// <summary>
/// Each CurrentLicense access rereads the file. The message form is shown modeless, with its
/// default critical-warning styling and the key in its title.
/// </summary>
public static void CheckIfLicenseIsGenuine()
        {
            License license = LicenseManager.CurrentLicense;

            if (!LicenseManager.CurrentLicense.IsGenuine)
            {
                KZMessageForm msg = new KZMessageForm();
                msg.Text = "Non Genuine License Key Detected: " + LicenseManager.CurrentLicense.KeyValue;
                msg.Show();
            }
        }
    }
}
