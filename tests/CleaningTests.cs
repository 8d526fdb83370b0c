/*
 * Tests the cleaning tools. Each test builds a tool with its children and targets, drags it with
 * Host.Drag or with separate Press, DragTo and Release calls, and runs time forward. The checks
 * cover fill levels, hidden targets, where each tool ends up and which next tool slid to x 0.
 * Holding longer over a target fills it further, so some tests drag twice.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

public class CleaningTests : Host
{
    [Fact]
    public void DetolCottonFillsTheBarThenBringsTheMarker()
    {
        var tool = Obj(0f, -4f, typeof(BoxCollider), typeof(Animator), typeof(AudioSource));
        var f = Add<ForcepsDrag>(tool, c =>
        {
            // Child 0 is plain and child 1 has a sprite.
            Child(tool, 0f, 0f);
            Child(tool, 0f, 0f, typeof(tk2dSprite));
            // The bar's child starts at y scale 0.
            c.Pointer = Obj(); c.Pbar = Kids(1, true); c.Pbar.transform.GetChild(0).localScale = V(1f, 0f);
            c.DetolEffect = Obj(2f, 2f, typeof(BoxCollider), typeof(tk2dSprite)); c.Tray = Obj(); c.Maker = Obj(6f, 0f); c.StarParticles = Obj();
        });
        var effect = f.DetolEffect.GetComponent<tk2dSprite>();
        effect.color = new Color(1f, 1f, 1f, 0f);
        Drag(tool, V(2f, 2f), 2f);
        // Two seconds over the effect bring both its alpha and the bar to about 0.6. Two more fill
        // them and hide the bar.
        Assert.InRange(effect.color.a, 0.55f, 0.65f);
        Assert.InRange(f.Pbar.transform.GetChild(0).localScale.y, 0.55f, 0.65f);
        Drag(tool, V(2f, 2f), 2f);
        Assert.True(effect.color.a > 0.99f && !f.Pbar.activeSelf);
        Engine.Run(1f);
        Assert.True(f.StarParticles.activeSelf);
        // The tool and the tray both leave to x -7.
        Assert.Equal(-7f, X(tool), 3);
        Assert.Equal(-7f, X(f.Tray), 3);
        Assert.Equal(0f, X(f.Maker), 3);
    }

    [Fact]
    public void PimpleRemoverTakesEachPimpleThenTheNextButtonBringsThePatchRemover()
    {
        // The manager is needed because NextButton shows the interstitial "inter".
        Ads();
        var tool = Obj(-1.65f, -4.33f, typeof(AudioSource));
        var p = Add<DragPimpleRemover>(tool, c =>
        {
            Child(tool, 0f, 0f);
            Child(tool, 0f, 0f);
            c.pimpleCollider = Child(tool, 0f, 0f, typeof(BoxCollider));
            c.pimples = Obj();
            // Each pimple is a collider child with a child of its own.
            Child(Child(c.pimples, -2f, 1f, typeof(BoxCollider)), 0f, 0f);
            Child(Child(c.pimples, 2f, 1f, typeof(BoxCollider)), 0f, 0f);
            c.Loading = Obj(); c.StarPart = Obj(); c.Patchremover = Obj(6f, 0f);
            c.nextbutton = Obj(); c.nextbutton.SetActive(false);
        });
        var pimple = p.pimples.transform.GetChild(0);
        Drag(tool, V(-2f, 1f));
        Engine.Run(1f);
        // At 1 s the pimple is about half size, and by 2.1 s it is gone.
        Assert.InRange(pimple.localScale.x, 0.4f, 0.6f);
        Engine.Run(1.1f);
        Assert.False(pimple.gameObject.activeSelf);
        // After a pimple that is not the last, the tool goes back to its start and the next button
        // stays hidden.
        Assert.Equal(-1.65f, X(tool), 3);
        Assert.False(p.nextbutton.activeSelf);
        Drag(tool, V(2f, 1f));
        Engine.Run(2.5f);
        Assert.True(p.StarPart.activeSelf && p.nextbutton.activeSelf);
        // After the last pimple the tool leaves to x -8.
        Assert.Equal(-8f, X(tool), 3);
        p.NextButton();
        Engine.Run(0.5f);
        Assert.True(p.Loading.activeSelf && !p.nextbutton.activeSelf);
        Assert.Equal(new[] { "inter" }, InterstitialAd.Shown);
        Assert.Equal(0f, X(p.Patchremover), 3);
    }

    /// <summary>
    /// Seven germs stand at y 2 and x -6, -4, ... 6, each with a collider, a sound and a Germ
    /// script.
    /// </summary>
    DragLaserMachine Laser(out GameObject tool)
    {
        var laser = tool = Obj(-0.566f, -3.383f, typeof(ScaleTo), typeof(AudioSource));
        return Add<DragLaserMachine>(laser, c =>
        {
            Child(laser, 0f, 0f);
            Child(laser, 0f, 0f, typeof(BoxCollider));
            c.Dirt = Obj();
            for (int i = 0; i < 7; i++)
                Child(c.Dirt, 2f * i - 6f, 2f, typeof(BoxCollider), typeof(AudioSource), typeof(Germ));
            c.Spray = Obj(6f, 0f); c.StarParticles = Obj(); c.GermSound = Obj();
        });
    }

    [Fact]
    public void LaserZapsTheSevenGermsThenBringsTheSpray()
    {
        var l = Laser(out var tool);
        var dirt = l.Dirt;
        for (int i = 0; i < 7; i++)
        {
            var germ = dirt.transform.GetChild(i);
            Drag(tool, germ.position);
            // The hit switches the germ's script off and plays its sound once. The germ is hidden
            // within 1.1 s.
            Assert.False(germ.GetComponent<Germ>().enabled);
            Assert.Equal(1, germ.GetComponent<AudioSource>().plays);
            Engine.Run(1.1f);
            Assert.False(germ.gameObject.activeSelf);
        }
        Engine.Run(0.1f);
        // After the seventh germ the Dirt parent is destroyed. The spray arrives 0.6 s later and
        // the laser is destroyed.
        Assert.True(!dirt && l.StarParticles.activeSelf);
        Engine.Run(0.6f);
        Assert.Equal(0f, X(l.Spray), 3);
        Assert.True(!tool);
    }

    [Fact]
    public void LaserSkipsAGermThatIsAlreadyShrinking()
    {
        var l = Laser(out var tool);
        var germ = l.Dirt.transform.GetChild(0);
        // A germ below full size counts as already shrinking. The laser leaves it alone and stays
        // at its start.
        germ.localScale = V(0.5f, 0.5f);
        Drag(tool, germ.position);
        Engine.Run(1.1f);
        Assert.True(germ.gameObject.activeSelf && germ.GetComponent<Germ>().enabled);
        Assert.Equal(-0.566f, X(tool), 3);
    }

    [Fact]
    public void SprayFillsTheSpotThenBringsTheInjection()
    {
        Game();
        var tool = Obj(0f, -4f, typeof(BoxCollider), typeof(ScaleTo), typeof(MeshRenderer));
        var s = Add<DragSpray>(tool, c =>
        {
            c.SprayAfterPick = Child(tool, 0f, 0f, typeof(BoxCollider), typeof(AudioSource));
            c.SprayEffect = Obj(typeof(BoxCollider), typeof(tk2dSprite)); c.Pointer = Obj();
            c.Injection = Obj(6f, 0f); c.StarParticle = Obj();
        });
        var effect = s.SprayEffect.GetComponent<tk2dSprite>();
        effect.color = new Color(1f, 1f, 1f, 0f);
        // Two seconds on the spot bring the effect's alpha to about 0.6. Two more fill it and
        // light the stars.
        Drag(tool, V(-1.76f, -2.33f), 2f);
        Assert.InRange(effect.color.a, 0.55f, 0.65f);
        Drag(tool, V(-1.76f, -2.33f), 2f);
        Assert.True(effect.color.a >= 1f && s.StarParticle.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(-8f, X(tool), 3);
        Assert.Equal(0f, X(s.Injection), 3);
    }

    [Fact]
    public void WoundCleanerRubsTheThreeWoundsThenBringsTheTube()
    {
        var tool = Obj(0f, -4f, typeof(ScaleTo), typeof(AudioSource));
        var m = Add<DragMachine>(tool, c =>
        {
            Child(tool, 0f, 0f);
            c.MachineCollider = Child(tool, 0f, 0f, typeof(BoxCollider));
            c.Wound = Obj();
            for (int i = 0; i < 3; i++)
                Child(Child(c.Wound, 3f * i - 3f, 2f, typeof(BoxCollider)), 0f, 0f, typeof(MeshRenderer));
            c.Tube = Obj(6f, 0f); c.StarParticles = Obj(); c.baloonPart = Obj(); c.baloonPart.SetActive(false);
        });
        var wound = m.Wound;
        // One press stays held while the tool moves over each wound at x -3, 0 and 3, for 1.5 s
        // each.
        Engine.Press(V(0f, -4f));
        Engine.DragTo(V(-3f, 2f));
        Engine.Run(1.5f);
        // Only the wound under the tool shrank. The next one is still full size.
        Assert.Equal(0f, wound.transform.GetChild(0).localScale.x);
        Assert.Equal(1f, wound.transform.GetChild(1).localScale.x);
        Engine.DragTo(V(0f, 2f));
        Engine.Run(1.5f);
        Engine.DragTo(V(3f, 2f));
        Engine.Run(1.5f);
        Engine.Release();
        // Once all three are done, the wound parent is destroyed. Then the tube slides in to x
        // 2.55 and the tool is destroyed.
        Assert.True(!wound && m.StarParticles.activeSelf && m.baloonPart.activeSelf);
        Engine.Run(1f);
        Assert.Equal(2.55f, X(m.Tube), 3);
        Assert.True(!tool);
    }
}
