namespace Hisaab.Client.Common
{
    /// <summary>
    /// Names of the shell's regions that the modules navigate to.
    /// </summary>
    public static class RegionNames
    {
        public const string WorkspaceRegion = "WorkspaceRegion";

        public const string SecondaryRegion = "SecondaryRegion";
    }
}
