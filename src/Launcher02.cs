namespace Minecraft_Launcher
{
    /// <summary>
    /// The 2011 launcher: style 1 with the classic logo, style 2 with the new logo.
    /// </summary>
    public class Launcher02 : Launcher01
    {
        public Launcher02(Launcher sender, bool newLogo) : base(sender, newLogo ? 2 : 1)
        {
        }
    }
}
