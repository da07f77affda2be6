namespace Minecraft_Launcher
{
    /// <summary>
    /// The 2019 launcher v2.1 (style 6).
    /// </summary>
    public class Launcher05 : Launcher01
    {
        public Launcher05(Launcher sender) : base(sender, 6)
        {
        }
    }
}
