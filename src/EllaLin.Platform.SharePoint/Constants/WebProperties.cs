/*
 * Holds a web property key about custom master page inheritance.
 */
namespace EllaLin.Platform.SharePoint.Constants
{
    public static class WebProperties
    {
        public const string InheritsCustomMasterUrl = "__InheritsCustomMasterUrl";
    }
}
