/*
 * Holds the string forms used for true and false values.
 */
namespace EllaLin.Platform.SharePoint.Constants
{
    public static class Booleans
    {
        public const string True = "True";
        public const string False = "False";
    }
}
