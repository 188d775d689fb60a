/*
 * Defines a shared constant relative folder path, ending in a backslash.
 */
namespace SilverlightControls
{
    public class Constants
    {
        public const string resPath = @"res\";
    }
}
