namespace Hisaab.Client.Common.Services
{
    /// <summary>
    /// The program's colour themes.
    /// </summary>
    public enum Themes
    {
        Light
    }
}
