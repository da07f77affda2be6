namespace Minecraft_Launcher
{
    /// <summary>
    /// The 2017 launcher v2.0 (style 5).
    /// </summary>
    public class Launcher04 : Launcher01
    {
        public Launcher04(Launcher sender) : base(sender, 5)
        {
        }
    }
}
