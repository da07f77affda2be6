namespace Minecraft_Launcher
{
    /// <summary>
    /// The 2023 custom launcher v1.0 (style 7).
    /// </summary>
    public class LauncherCustom01 : Launcher01
    {
        public LauncherCustom01(Launcher sender) : base(sender, 7)
        {
        }
    }
}
