using System;
using System.Data;

namespace CaloriesCalculator
{
    /// <summary>
    /// The program's start; holds the records table and the patient that XMLFileOperations uses.
    /// </summary>
    public class CaloriesCalculator
    {
        /// <summary>
        /// The first of the prompts whose answer is a number.
        /// </summary>
        private const int K_FIRST_NUMBER = 3;

        /// <summary>
        /// The records read from and written to PatientsRecords.xml.
        /// </summary>
        public static DataTable patientRecords;

        /// <summary>
        /// The patient that WriteRecords saves.
        /// </summary>
        public static Patient patient;

        /// <summary>
        /// Reads the saved records, asks for one patient, prints the figures and saves the record.
        /// </summary>
        public static void Main()
        {
            XMLFileOperations.CreateDataTable();
            XMLFileOperations.ReadRecords();

            string[] lPrompts = { "First name", "Last name", "Gender (MALE or FEMALE)", "Height in inches", "Weight in pounds", "Age" };
            string[] lValues = new string[lPrompts.Length];
            double[] lNumbers = new double[lPrompts.Length];
            for (int lIndex = 0; lIndex < lPrompts.Length; lIndex++)
            {
                do
                {
                    Console.Write(lPrompts[lIndex] + ": ");
                    lValues[lIndex] = Console.ReadLine();
                    if (lValues[lIndex] == null)
                    {
                        Console.WriteLine();
                        Console.WriteLine("Input ended; nothing was saved.");
                        return;
                    }
                }
                while (lIndex >= K_FIRST_NUMBER && !double.TryParse(lValues[lIndex], out lNumbers[lIndex]));
            }

            patient = new Patient
            {
                FirstName = lValues[0],
                LastName = lValues[1],
                Gender = lValues[2],
                HeightInInches = lNumbers[3],
                WeightInPounds = lNumbers[4],
                Age = lNumbers[5]
            };
            Console.WriteLine("Daily calories recommended: " + patient.DailyCaloriesRecommended());
            Console.WriteLine("Ideal body weight: " + patient.IdealBodyWeight());
            Console.WriteLine("Distance from ideal weight: " + patient.DistanceFromIdealWeight());

            if (XMLFileOperations.WriteRecords())
            {
                Console.WriteLine("Record saved to " + XMLFileOperations.K_FILE_NAME + ".");
            }
            else
            {
                Console.WriteLine("Record not saved to " + XMLFileOperations.K_FILE_NAME + ".");
            }
        }
    }
}
