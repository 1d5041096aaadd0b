/*
 * Keeps patient records in the DataTable held by the shared patientRecords field and mirrors it to
 * an XML file. CreateDataTable must run first: it puts an empty table with the schema in the
 * field, and the other two methods work on whatever table the field holds. ReadRecords then loads
 * any existing file into it, and WriteRecords appends a row built from the shared patient, with
 * its calculated figures, and rewrites the whole file. Neither method lets an exception reach its
 * caller; WriteRecords reports failure as false.
 */
using System;
using System.Linq;
using System.Data;
using System.IO;

namespace CaloriesCalculator
{
    public class XMLFileOperations : CaloriesCalculator
    {

        /// <summary>
        /// A relative path, so it resolves against the process's current directory at each read and
        /// write.
        /// </summary>
        public const string K_FILE_NAME = "PatientsRecords.xml";

        /// <summary>
        /// Creates a Data Table with DATA Columns
        /// </summary>
        public static void CreateDataTable()
        {
            // Replaces any table already in the field, so rows loaded or added earlier are dropped
            // from memory.
            patientRecords = new DataTable("PatientRecords");

            // Creates DATA COLUMNS
            DataColumn lDck = new DataColumn(TableColumns.K_PK_ID);
            lDck.DataType = typeof(Int32);
            lDck.Unique = true;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_PK_ID;
            // The key is generated: starting at 1 and stepping by 1, each row made by NewRow gets
            // the next number, so WriteRecords never sets it.
            lDck.AutoIncrement = true;
            lDck.AutoIncrementSeed = 1;
            lDck.AutoIncrementStep = 1;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_LASTNAME);
            lDck.DataType = typeof(string);
            // A string longer than 250 characters is rejected when assigned to the row, which
            // WriteRecords catches and reports as false.
            lDck.MaxLength = 250;
            lDck.Unique = false;
            // Every column disallows nulls, so adding a row that lacks a value in any of them
            // fails; WriteRecords therefore fills all nine non-key columns.
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_LASTNAME;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_FIRSTNAME);
            lDck.DataType = typeof(string);
            lDck.MaxLength = 250;
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_FIRSTNAME;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_GENDER);
            lDck.DataType = typeof(string);
            lDck.MaxLength = 250;
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_GENDER;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_HEIGHT);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_HEIGHT;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_WEIGHT);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_WEIGHT;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_AGE);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_AGE;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_CALORIES_RECOMMENDED);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_CALORIES_RECOMMENDED;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_IDEAL_BODYWEIGHT);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_IDEAL_BODYWEIGHT;
            patientRecords.Columns.Add(lDck);

            lDck = new DataColumn(TableColumns.K_DISTANCE_FROM_IDEAL_WEIGHT);
            lDck.DataType = typeof(double);
            lDck.Unique = false;
            lDck.AllowDBNull = false;
            lDck.Caption = TableColumns.K_DISTANCE_FROM_IDEAL_WEIGHT;
            patientRecords.Columns.Add(lDck);

            // Makes PK_ID the table's key, which Rows.Find uses; adding a row whose ID is already
            // present throws.
            patientRecords.PrimaryKey = new DataColumn[] { patientRecords.Columns[TableColumns.K_PK_ID] };
        }


        /// <summary>
        /// Read Records from a XML file
        /// if exists
        /// </summary>
        public static void ReadRecords()
        {
            // A read error drops the table, so WriteRecords returns false instead of rewriting the
            // file without the records that did not load.
            try
            {
                // With no file the table keeps the empty schema from CreateDataTable, so a first
                // run starts with no rows.
                if (File.Exists(K_FILE_NAME))
                {
                    patientRecords.ReadXml(K_FILE_NAME);
                }
            }
            catch
            {
                patientRecords = null;
            }
        }

        /// <summary>
        /// Write records to XML file
        /// </summary>
        public static bool WriteRecords()
        {
            bool lBreturn = false;
            try
            {
                // NewRow fills PK_ID from the auto-increment counter; the row is not part of the
                // table until Rows.Add.
                DataRow lDrRow = patientRecords.NewRow();
                lDrRow[TableColumns.K_FIRSTNAME] = patient.FirstName;
                lDrRow[TableColumns.K_LASTNAME] = patient.LastName;
                lDrRow[TableColumns.K_GENDER] = patient.Gender;
                lDrRow[TableColumns.K_HEIGHT] = patient.HeightInInches;
                lDrRow[TableColumns.K_WEIGHT] = patient.WeightInPounds;
                lDrRow[TableColumns.K_AGE] = patient.Age;
                // The three derived figures are computed now and stored as values, so later
                // changes to patient do not alter rows already saved.
                lDrRow[TableColumns.K_CALORIES_RECOMMENDED] = patient.DailyCaloriesRecommended();
                lDrRow[TableColumns.K_IDEAL_BODYWEIGHT] = patient.IdealBodyWeight();
                lDrRow[TableColumns.K_DISTANCE_FROM_IDEAL_WEIGHT] = patient.DistanceFromIdealWeight();
                // If WriteXml then fails, the row stays in the table and goes into the file on the
                // next successful write.
                patientRecords.Rows.Add(lDrRow);
                // WriteXml writes the whole table each time, replacing the file's previous
                // contents rather than appending to them.
                patientRecords.WriteXml(K_FILE_NAME);
                lBreturn = true;
            }
            catch
            {
                lBreturn = false;
            }

            return lBreturn;
        }

    }
}
