/*
 * Stores one patient's entered details and derives three figures from them on each call, choosing
 * the MalePatient or FemalePatient constants by Gender. Nothing is cached: DistanceFromIdealWeight
 * recomputes IdealBodyWeight, so changing any property changes every later result. The gender
 * match is exact and case-sensitive, so any other value makes both formulas return 0.
 */
using System.Linq;

namespace CaloriesCalculator
{
    public class Patient
    {
        private const string K_MALE = "MALE";
        private const string K_FEMALE = "FEMALE";
        
        
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public double HeightInInches { get; set; }
        public double WeightInPounds { get; set; }
        public double Age { get; set; }

        /// <summary>
        /// Calculate Daily Calories Recommended
        /// </summary>
        public double DailyCaloriesRecommended()
        {
            double lDailyCaloriesRecommended = 0.0;
            // Example for a MALE patient of 180 pounds, 70 inches and age 30: 66 + 6.3*180 +
            // 12.9*70 - 6.8*30 = 66 + 1134 + 903 - 204 = 1899.
            if (Gender == K_MALE)
            {
                lDailyCaloriesRecommended =
                    MalePatient.Calories_Const + (MalePatient.Calories_WeightConst * (WeightInPounds))
                    + (MalePatient.Calories_HeightConst * (HeightInInches)) - (MalePatient.Calories_AgeConst * (Age));
            }
            else if (Gender == K_FEMALE)
            {
                lDailyCaloriesRecommended =
                    FemalePatient.Calories_Const + (FemalePatient.Calories_WeightConst * (WeightInPounds))
                    + (FemalePatient.Calories_HeightConst * (HeightInInches)) - (FemalePatient.Calories_AgeConst * (Age));
            }
            return lDailyCaloriesRecommended;
        }
        

        /// <summary>
        /// Calculate Ideal Body Weight
        /// </summary>
        public double IdealBodyWeight()
        {
            double lIdealWeight = 0.0;
            if (Gender == K_MALE)
            {
                // Height is counted from 60 inches, so a shorter patient lowers the base; a
                // 70-inch MALE gives (50 + 2.3*10) * 2.2046 = 73 * 2.2046 = 160.9358.
                lIdealWeight =
                    (MalePatient.Weight_Const + (2.3 * (HeightInInches - 60))) * 2.2046;
            }
            else if (Gender == K_FEMALE)
            {
                lIdealWeight =
                   (FemalePatient.Weight_Const + (2.3 * (HeightInInches - 60))) * 2.2046;
            }
            return lIdealWeight;
        }

        /// <summary>
        ///  Calculate Distance from Ideal Weight
        /// </summary>
        public double DistanceFromIdealWeight()
        {
            // Positive when the patient weighs more than the ideal; with the figures above, 180 -
            // 160.9358 = 19.0642.
            return WeightInPounds - IdealBodyWeight();
        }
    }
}
