/*
 * Drives CaloriesCalculator.Main end to end by swapping the console's input and output for
 * strings, then checks the printed figures and the XML file the run leaves in the working
 * directory. xUnit builds a new instance for each test, so the constructor moves each test into a
 * fresh temporary directory, and Dispose moves back and deletes it. The file name is relative, so
 * tests never see each other's records. A test that calls Run twice relies on the second run
 * reading the file the first run wrote.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace CaloriesCalculator.Tests
{
    /// <summary>
    /// Runs the program as a user does, each test in a temporary working directory of its own;
    /// the tests of this one class run one at a time.
    /// </summary>
    public class CaloriesCalculatorTests : IDisposable
    {
        /// <summary>
        /// Six lines, one per prompt in Main's order: first name, last name, gender, then height
        /// 70, weight 180 and age 40.
        /// </summary>
        private const string K_JOHN = "John\nSmith\nMALE\n70\n180\n40\n";
        private readonly string mOldDirectory = Directory.GetCurrentDirectory();
        private readonly string mDirectory = Directory.CreateTempSubdirectory().FullName;

        public CaloriesCalculatorTests()
        {
            // XMLFileOperations.K_FILE_NAME is resolved against this directory, so each test
            // starts with no record file.
            Directory.SetCurrentDirectory(mDirectory);
        }

        public void Dispose()
        {
            // The old directory is restored first, so the one being deleted is no longer the
            // process's current directory.
            Directory.SetCurrentDirectory(mOldDirectory);
            Directory.Delete(mDirectory, true);
        }

        /// <summary>
        /// Feeds the input to Main and returns what it printed.
        /// </summary>
        private static string Run(string pInput)
        {
            StringWriter lOut = new StringWriter();
            // Once the reader runs out of lines, ReadLine returns null, which Main treats as the
            // end of input and returns without saving.
            Console.SetIn(new StringReader(pInput));
            Console.SetOut(lOut);
            CaloriesCalculator.Main();
            return lOut.ToString();
        }

        private static XElement[] Records()
        {
            // Each child of the root element is taken as one saved record.
            return XDocument.Load(XMLFileOperations.K_FILE_NAME).Root.Elements().ToArray();
        }

        [Fact]
        public void PrintsThePatientsFigures()
        {
            string lOutput = Run(K_JOHN);
            Assert.Contains("Daily calories recommended: 1831", lOutput);
            Assert.Contains("Ideal body weight: 160.9358", lOutput);
            Assert.Contains("Distance from ideal weight: 19.0642", lOutput);
        }

        [Fact]
        public void SavesTheRecordWithItsFigures()
        {
            Assert.Contains("Record saved", Run(K_JOHN));
            XElement lRecord = Assert.Single(Records());
            // In an empty directory the first record gets id 1.
            Assert.Equal("1", (string)lRecord.Element(TableColumns.K_PK_ID));
            Assert.Equal("Smith", (string)lRecord.Element(TableColumns.K_LASTNAME));
            Assert.Equal(1831, (double)lRecord.Element(TableColumns.K_CALORIES_RECOMMENDED));
            // The saved weight is compared to four decimal places, the same digits the run prints.
            Assert.Equal(160.9358, (double)lRecord.Element(TableColumns.K_IDEAL_BODYWEIGHT), 4);
            Assert.Equal(19.0642, (double)lRecord.Element(TableColumns.K_DISTANCE_FROM_IDEAL_WEIGHT), 4);
        }

        [Fact]
        public void KeepsEarlierRecordsAndContinuesTheIds()
        {
            Run(K_JOHN);
            Assert.Contains("Record saved", Run("Ann\nLee\nFEMALE\n64\n150\n30\n"));
            XElement[] lRecords = Records();
            Assert.Equal(new[] { "1", "2" }, lRecords.Select(r => (string)r.Element(TableColumns.K_PK_ID)));
            Assert.Equal(new[] { "John", "Ann" }, lRecords.Select(r => (string)r.Element(TableColumns.K_FIRSTNAME)));

            // Making one stored value non-numeric must cause the next save to fail and must leave
            // the file's text exactly as it was.
            string lUnreadable = File.ReadAllText(XMLFileOperations.K_FILE_NAME).Replace(">64<", ">sixty-four<");
            File.WriteAllText(XMLFileOperations.K_FILE_NAME, lUnreadable);
            Assert.Contains("Record not saved", Run(K_JOHN));
            Assert.Equal(lUnreadable, File.ReadAllText(XMLFileOperations.K_FILE_NAME));
        }

        [Fact]
        public void FemaleAndUnknownGenderFormulas()
        {
            Patient lPatient = new Patient { Gender = "FEMALE", HeightInInches = 64, WeightInPounds = 150, Age = 30 };
            Assert.Equal(1459.8, lPatient.DailyCaloriesRecommended(), 6);
            Assert.Equal(120.59162, lPatient.IdealBodyWeight(), 6);
            Assert.Equal(29.40838, lPatient.DistanceFromIdealWeight(), 6);

            // The gender match is case-sensitive here: "female" gives zero calories and zero ideal
            // weight, so the distance is the whole weight of 150.
            lPatient.Gender = "female";
            Assert.Equal(0, lPatient.DailyCaloriesRecommended());
            Assert.Equal(0, lPatient.IdealBodyWeight());
            Assert.Equal(150, lPatient.DistanceFromIdealWeight());
        }

        [Fact]
        public void FailedSavesAreReportedAndLeaveTheFile()
        {
            Run(K_JOHN);
            string lBefore = File.ReadAllText(XMLFileOperations.K_FILE_NAME);
            // A 300-character last name must make the save fail.
            Assert.Contains("Record not saved", Run("Bob\n" + new string('a', 300) + "\nMALE\n70\n180\n40\n"));
            Assert.Equal(lBefore, File.ReadAllText(XMLFileOperations.K_FILE_NAME));

            // Sets the shared static patient directly, bypassing Main, with no first name, height,
            // weight or age.
            CaloriesCalculator.patient = new Patient { LastName = "Lee", Gender = "MALE" };
            Assert.False(XMLFileOperations.WriteRecords());
            Assert.Equal(lBefore, File.ReadAllText(XMLFileOperations.K_FILE_NAME));
        }

        [Fact]
        public void BadNumbersAreAskedAgainAndEarlyEndSavesNothing()
        {
            string lOutput = Run("John\nSmith\nMALE\nseventy\n70\n180\n40\n");
            // "seventy" fails double.TryParse, so the height prompt is printed twice, and
            // splitting on it yields three pieces.
            Assert.Equal(2, lOutput.Split("Height in inches:").Length - 1);
            Assert.Contains("Daily calories recommended: 1831", lOutput);

            File.Delete(XMLFileOperations.K_FILE_NAME);
            // Input stops after the height, so ReadLine returns null at the weight prompt and Main
            // returns before WriteRecords.
            Assert.Contains("nothing was saved", Run("John\nSmith\nMALE\n70\n"));
            Assert.False(File.Exists(XMLFileOperations.K_FILE_NAME));
        }
    }
}
