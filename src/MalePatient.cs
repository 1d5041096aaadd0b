/*
 * Holds the constants that Patient's calorie and ideal-weight formulas use when Gender is exactly
 * MALE.
 */
namespace CaloriesCalculator
{
    public static class MalePatient
    {
        public const double Calories_Const = 66;
        public const double Calories_WeightConst = 6.3;
        public const double Calories_HeightConst = 12.9;
        public const double Calories_AgeConst = 6.8;
        public const double Weight_Const = 50;
    }
}
