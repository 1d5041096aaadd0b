/*
 * Names the patient record columns; XMLFileOperations uses each string as both column name and
 * caption, so it is also the element name in the saved XML, and renaming one changes that file's
 * format.
 */
namespace CaloriesCalculator
{
    // Table Columns
    public static class TableColumns
    {
        public const string K_PK_ID = "PK_ID";
        public const string K_FIRSTNAME = "FIRST_NAME";
        public const string K_LASTNAME = "LAST_NAME";
        public const string K_GENDER = "GENDER";
        public const string K_HEIGHT = "HEIGHT";
        public const string K_WEIGHT = "WEIGHT";
        public const string K_AGE = "AGE";
        public const string K_CALORIES_RECOMMENDED = "CALORIES_RECOMMENDED";
        public const string K_IDEAL_BODYWEIGHT = "IDEAL_BODYWEIGHT";
        public const string K_DISTANCE_FROM_IDEAL_WEIGHT = "DISTANCE_FROM_IDEAL_WEIGHT";
    }
}
