/*
 * Holds the constants that Patient's two formulas use for a patient whose Gender is exactly
 * FEMALE.
 */
namespace CaloriesCalculator
{
    public static class FemalePatient
    {
        public const double Calories_Const = 655;
        public const double Calories_WeightConst = 4.3;
        public const double Calories_HeightConst = 4.7;
        public const double Calories_AgeConst = 4.7;
        public const double Weight_Const = 45.5;
    }
}
