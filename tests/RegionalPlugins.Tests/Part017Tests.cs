using System.Drawing;
using TorveRex.Resource_T12.Component;
using Xunit;

namespace RegionalPlugins.Tests
{
    /// <summary>017 (theme T12): a recent-file card lays itself out and answers the pointer.</summary>
    public class Part017Tests
    {
        [Fact]
        public void File_card_lays_out_and_highlights_on_hover()
        {
            using (var card = new OneFileInfo { Width = 300 })
            {
                card.SetControlLocation();
                Assert.Equal(Color.FromArgb(246, 247, 252), card.BackColor);
                card.OneFileInfoBase_MouseEnter(card, System.EventArgs.Empty);
                Assert.Equal(Color.FromArgb(240, 247, 255), card.BackColor);
                card.OneFileInfoBase_MouseLeave(card, System.EventArgs.Empty);
                Assert.Equal(Color.FromArgb(246, 247, 252), card.BackColor);
            }
        }
    }
}
