/*
 * Tests the timed effects: a pulse, a rocking turn, a rising fire, the ad loading bar and the
 * music object that survives level loads. Each test adds the script and reads its object after set
 * amounts of run time.
 */
using UnityEngine;
using Xunit;

public class EffectTests : Host
{
    [Fact]
    public void PulseShrinksThenGrowsAgain()
    {
        var s = Add<ScaleTo>(Obj(), c => { c.ScaleUp = 1f; c.ScaleDown = 0.5f; c.Speed = 0.01f; });
        // With these values the scale reaches about 0.5 in 0.85 s, is back near 1 by 1.7 s and is
        // shrinking again by 1.9 s.
        Engine.Run(0.85f);
        Assert.InRange(s.transform.localScale.y, 0.48f, 0.51f);
        Engine.Run(0.85f);
        Assert.InRange(s.transform.localScale.x, 0.98f, 1.02f);
        Engine.Run(0.2f);
        Assert.True(s.transform.localScale.x < 0.95f);
    }

    [Fact]
    public void RockingTurnsEachWayInTurn()
    {
        var e = Add<ItweenEffect>(Obj());
        Engine.Run(31f / 60f);
        // The rock swings to -8 degrees, read back as 352, then to +8 degrees every half second in
        // turn.
        Assert.Equal(352f, e.transform.localEulerAngles.z, 2);
        Engine.Run(0.5f);
        Assert.Equal(8f, e.transform.localEulerAngles.z, 2);
        Engine.Run(0.5f);
        Assert.Equal(352f, e.transform.localEulerAngles.z, 2);
    }

    [Fact]
    public void RisingFireLeavesAtTheTop()
    {
        var f = Add<moveForward>(Obj(), c => c.time = 1f);
        Engine.Run(0.55f);
        Assert.InRange(Y(f.gameObject), 2.5f, 3.75f);
        Engine.Run(0.5f);
        Assert.True(!f);
    }

    [Fact]
    public void AdLoadingBarFillsThenHides()
    {
        var bar = Obj();
        Child(bar, 0f, 0f).transform.localScale = V(0f, 1f);
        Add<AdsLoadingBar>(bar);
        Engine.Run(2f);
        Assert.True(bar.activeSelf);
        // The bar child's x scale fills from 0 to 1 in about 3 s, and then the bar hides.
        Engine.Run(1.1f);
        Assert.Equal(1f, bar.transform.GetChild(0).localScale.x);
        Assert.False(bar.activeSelf);
    }

    [Fact]
    public void OnlyTheNewestMusicIsKept()
    {
        var first = Add<MusicControllar>(Obj());
        Application.LoadLevel(1);
        Engine.Run(0.1f);
        // A single music object outlives a level load. A newer one makes the older one be
        // destroyed on the next load.
        Assert.True(first);
        var second = Add<MusicControllar>(Obj());
        Application.LoadLevel(2);
        Engine.Run(0.1f);
        Assert.True(!first && second);
    }
}
