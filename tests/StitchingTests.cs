/*
 * Checks the stitching tools by dragging each one onto its target and then advancing the clock.
 * The asserts check which stitch or bandage becomes visible, where the next object slides to, that
 * the spent tool leaves to x -8, and that the bandage roll hands stagesUnlocked and the scene
 * change on.
 */
using UnityEngine;
using Xunit;

public class StitchingTests : Host
{
    [Fact]
    public void NeedleMakesSixStitchesThenBringsTheBandage()
    {
        var tool = Obj(0f, -4.07f, typeof(ScaleTo), typeof(Animator));
        var n = Add<NeedleScript>(tool, c =>
        {
            c.Stitches = Kids(7, false); c.Pointer = Obj(typeof(BoxCollider)); c.Bandage = Obj(6f, 0f);
            c.Bandage.SetActive(false); c.backbutton = Obj();
        });
        for (int i = 0; i < 6; i++)
        {
            // Stitch i sits at x i-3, y 2, and the needle is dropped just below it at y 1.3.
            n.Stitches.transform.GetChild(i).localPosition = V(i - 3f, 2f);
            Drag(tool, V(i - 3f, 1.3f));
            Assert.Equal("RotateNeedle", n.GetComponent<Animator>().state);
            // After 1.2 s per stitch, stitch i+1 is shown and stitch i is hidden.
            Engine.Run(1.2f);
            Assert.True(Shown(n.Stitches, i + 1) && !Shown(n.Stitches, i));
        }
        // No seventh stitch: a further call leaves the last one shown.
        n.ShowStitch();
        Assert.True(Shown(n.Stitches, 6));
        Engine.Run(1f);
        Assert.True(n.Bandage.activeSelf);
        // After the sixth stitch the bandage slides in from x 6 to x 0, and the needle goes off to
        // x -8.
        Assert.Equal(0f, X(n.Bandage), 3);
        Assert.Equal(-8f, X(tool), 3);
    }

    [Fact]
    public void BandageSlidesToItsPlaceThenBringsNext()
    {
        var tool = Obj(0f, -4.09f, typeof(ScaleTo));
        var b = Add<DragBandage>(tool, c =>
        {
            c.Pointer = Obj(typeof(BoxCollider)); c.BanApply = Kids(1, true); c.BanApply.transform.localPosition = V(0f, 2f);
            c.Baloons = Obj(); c.Baloons.SetActive(false); c.FinalPosition = Obj(1f, 3f); c.NextButton = Obj(6f, 0f); c.StarParticle = Obj();
        });
        Drag(tool, V(0f, 2f));
        // At 1.9 s the tool is still moving towards FinalPosition at x 1; by 2 s it has reached y
        // 3, and the applied bandage is scaled to 1.2 in y.
        Engine.Run(1.9f);
        Assert.InRange(X(tool), 0.9f, 1f);
        Assert.False(b.Baloons.activeSelf);
        Engine.Run(0.1f);
        Assert.Equal(3f, Y(tool), 3);
        Assert.Equal(1.2f, b.BanApply.transform.GetChild(0).localScale.y, 3);
        Assert.True(b.Baloons.activeSelf && b.StarParticle.activeSelf);
        Engine.Run(1f);
        // The next button slides from x 6 to x 2.52.
        Assert.Equal(2.52f, X(b.NextButton), 3);
        Assert.Equal(-8f, X(tool), 3);
    }

    [Fact]
    public void BandageRollWrapsThenTheSceneMovesOn()
    {
        var game = Game();
        // changeScene copies this value into the stagesUnlocked preference.
        game.SaveplayerPrefs = 6;
        var a = Add<ApplyBandage>(Obj(), c =>
        {
            c.BandichRoll = Obj(typeof(Animator)); c.Bandich = Obj(); c.Bandich.SetActive(false); c.NeedlePos = Obj(1f, 2f);
            c.nextBtn = Obj(); c.balloons = Obj(); c.BandagePerform = Obj(); c.BandagePerform.SetActive(false);
        });
        a.BandichPressed();
        Engine.Run(0.1f);
        // The roll jumps to NeedlePos at x 1, and its animator is stopped.
        Assert.Equal(1f, X(a.BandichRoll));
        Assert.False(a.BandichRoll.GetComponent<Animator>().enabled);
        Engine.Run(0.2f);
        Assert.True(a.Bandich.activeSelf && a.BandagePerform.activeSelf && !a.BandichRoll.activeSelf);
        // The roll's z rotation ends past 90 degrees but within 100.
        Assert.InRange(a.BandichRoll.transform.localEulerAngles.z, 90.1f, 100f);
        a.showNextBtn();
        Assert.True(a.nextBtn.activeSelf && a.balloons.activeSelf && !a.BandagePerform.activeSelf);
        a.changeScene();
        Engine.Run(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("stagesUnlocked"));
        Assert.Equal("LastScene", Application.loadedLevelName);
        Application.loadedLevel = 6;
        // PreviousScene from 6 loads 5.
        a.PreviousScene();
        Engine.Run(0.1f);
        Assert.Equal(5, Application.loadedLevel);
    }
}
