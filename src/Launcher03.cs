using System.Drawing;
using System.Windows.Forms;

namespace Minecraft_Launcher
{
    /// <summary>
    /// The 2013 launcher: style 3 (v1.0) has the Play button at the side, style 4 (v1.2) has it
    /// at the bottom.
    /// </summary>
    public class Launcher03 : Launcher01
    {
        public Launcher03(Launcher sender, bool playAtBottom) : base(sender, playAtBottom ? 4 : 3)
        {
            if (!playAtBottom)
            {
                buttonPlay.Parent = this;
                buttonPlay.Anchor = AnchorStyles.Top | AnchorStyles.Right;
                buttonPlay.Location = new Point(this.ClientSize.Width - buttonPlay.Width - 20, 20);
                buttonPlay.BringToFront();
            }
        }
    }
}
