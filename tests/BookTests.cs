using UnityEngine;
using Xunit;

public class BookTests : Game
{
    [Fact]
    public void Turning_next_shows_the_next_panel_and_stops_at_the_last()
    {
        Abigail();
        Book();
        Frames();

        panels.turn_next_panel();
        Assert.True(panels.panels[1].activeSelf);
        Assert.False(panels.panels[0].activeSelf);
        Assert.Equal(1, panels.current_panel);
        Assert.Equal(0, panels.previous_panel);

        panels.turn_next_panel();
        panels.turn_next_panel();
        Assert.Equal(2, panels.current_panel);
        Assert.Equal(1, panels.previous_panel);
        Assert.True(panels.panels[2].activeSelf);
        Assert.False(panels.panels[1].activeSelf);
    }
}
