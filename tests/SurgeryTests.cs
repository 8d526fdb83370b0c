/*
 * Tests each surgery tool by dragging it onto its target and then advancing the clock. Each test
 * checks the tool's effect, the next tool's slide-in position and the spent tool leaving to x -8
 * or being destroyed. Tools with several targets are checked after each drop, and the next tool
 * must not appear until every target is done. The blood sucker and bone straightener work through
 * surgeryScene, whose drag flags must be set and whose tip colliders carry the tags the drop
 * objects look for.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SurgeryTests : Host
{
    [Fact]
    public void MarkerDrawsTheLinesThenBringsTheNextTool()
    {
        var tool = Obj(0f, -4f, typeof(ScaleTo));
        var m = Add<DragMarker>(tool, c =>
        {
            // The tool gets its own child BoxCollider for the drop to detect against the Pointer.
            Child(tool, 0f, 0f, typeof(BoxCollider));
            c.Pointer = Obj(typeof(BoxCollider)); c.Lines = Obj(0f, 2f); c.Lines.transform.localScale = V(0f, 0f);
            c.NextTool = Obj(6f, 0f); c.StarParticle = Obj();
        });
        Drag(tool, V(0f, 2f));
        // At 1.5 s the lines are about halfway in x, and by 3.6 s they are at full y scale, with
        // the stars shown and the next tool at x 0.
        Engine.Run(1.5f);
        Assert.InRange(m.Lines.transform.localScale.x, 0.4f, 0.6f);
        Engine.Run(2.1f);
        Assert.Equal(1f, m.Lines.transform.localScale.y);
        Assert.True(m.StarParticle.activeSelf);
        Assert.Equal(0f, X(m.NextTool), 3);
    }

    [Fact]
    public void ScalpelCutsThenShowsTheBlood()
    {
        var tool = Obj(0f, -4f, typeof(ScaleTo), typeof(AudioSource));
        var s = Add<DragScalpel>(tool, c =>
        {
            c.ScalCollider = Child(tool, 0f, 0f, typeof(BoxCollider));
            c.Pointer = Obj(typeof(BoxCollider)); c.Cut = Obj(0f, 2f); c.Cut.transform.localScale = V(0f, 0f);
            c.NextTool = Obj(6f, 0f); c.Detoleffect = Obj(); c.Lines = Obj(); c.StarParticle = Obj();
            c.Blood = Obj(); c.Blood.SetActive(false);
        });
        Drag(tool, V(0f, 2f));
        Engine.Run(2.8f);
        // The blood is still hidden at 2.8 s and shows by 3.1 s, when the cut is at full width and
        // the marker lines and the effect are hidden.
        Assert.False(s.Blood.activeSelf);
        Engine.Run(0.3f);
        Assert.Equal(1f, s.Cut.transform.localScale.x);
        Assert.True(s.Blood.activeSelf && s.StarParticle.activeSelf && !s.Lines.activeSelf && !s.Detoleffect.activeSelf);
        Engine.Run(0.6f);
        // By 3.7 s the next tool has slid from x 6 to x -1.67.
        Assert.Equal(-1.67f, X(s.NextTool), 3);
    }

    // One visit to the surgery screen: the sucker is dragged over the six drops.
    static surgeryScene SuckBlood()
    {
        var scene = Add<surgeryScene>(Obj(), c =>
        {
            // dragbloodSucker must be true for the press to pick up the sucker, and its tip is
            // tagged "BloodSTip" for the drop colliders to match.
            c.bloodSucker = Obj(0f, -4f); c.bloodSuckerFilling = Obj(); c.bloodDrops = Obj();
            c.woundOpenner = Obj(); c.woundOpenner.SetActive(false); c.dragbloodSucker = true;
            Child(c.bloodSucker, 0f, 0f, typeof(BoxCollider2D)).tag = "BloodSTip";
        });
        // The six drops sit at x -5, -3, -1, 1, 3 and 5 on y 2, with fading disabled.
        for (int i = 0; i < 6; i++)
            Add<BloodSuckerColider>(Child(scene.bloodDrops, 2f * i - 5f, 2f, typeof(BoxCollider2D), typeof(Animator), typeof(FadeOutBlood), typeof(Image)), c =>
            {
                c.surgerySceneObjects = scene;
                c.GetComponent<FadeOutBlood>().enabled = false;
            });
        // One continuous drag from the sucker's start touches each drop in turn, 1.6 s apart.
        Engine.Press(V(0f, -4f));
        for (int i = 0; i < 6; i++)
        {
            Engine.DragTo(V(2f * i - 5f, 2f));
            Engine.Run(1.6f);
        }
        Engine.Release();
        return scene;
    }

    [Fact]
    public void BloodSuckerTakesTheSixDropsOnEveryVisit()
    {
        var game = Game();
        // bloodCount reads 6 after the second visit too, so the first visit's six are not carried
        // over into the second.
        for (int visit = 0; visit < 2; visit++)
        {
            var scene = SuckBlood();
            var drop = scene.bloodDrops.transform.GetChild(0).gameObject;
            Assert.False(drop.activeSelf);
            Assert.False(scene.bloodDrops.activeSelf);
            Assert.True(scene.woundOpenner.activeSelf);
            // 0.6 s after the last drop the sucker is sent off to x -8.
            Engine.Run(0.6f);
            Assert.Equal(-8f, X(scene.bloodSucker), 3);
            Assert.Equal(6, game.bloodCount);
            Application.LoadLevel(3);
            Engine.Run(0.1f);
        }
    }

    [Fact]
    public void WoundOpenerOpensTheWoundThenBringsTheGrinder()
    {
        var tool = Obj(0f, -4f, typeof(BoxCollider));
        var w = Add<WoundOpner>(tool, c =>
        {
            Child(tool, 0f, 0f, typeof(BoxCollider));
            c.Pointer = Obj(0f, 2f, typeof(BoxCollider)); c.Cut = Obj(); c.WoundAnim = Obj(); c.WoundAnim.transform.localScale = V(0f, 0f);
            c.OpnerAnim = Obj(); c.StarParticle = Obj(); c.Grinder = Obj(6f, 0f);
            c.GrinderOBJ = Obj(); c.WoundBones = Obj(); c.WoundBones.SetActive(false);
        });
        Drag(tool, V(0f, 2f));
        // The drop immediately hides the Pointer and the tool's child collider, so a second drop
        // cannot repeat it.
        Assert.False(w.Pointer.activeSelf || tool.transform.GetChild(0).gameObject.activeSelf);
        Engine.Run(1.95f);
        // The wound has opened fully by 1.95 s, and the bones appear only by 2.65 s, along with
        // the grinder object and the stars.
        Assert.Equal(1f, w.WoundAnim.transform.localScale.x);
        Assert.False(w.WoundBones.activeSelf);
        Engine.Run(0.7f);
        Assert.True(w.WoundBones.activeSelf && w.GrinderOBJ.activeSelf && w.StarParticle.activeSelf);
        Assert.Equal(-0.099f, X(w.Grinder), 3);
    }

    [Fact]
    public void GrinderTakesEachWoundThenBringsTheRods()
    {
        // The grinder starts at x -0.099, where the wound opener leaves it.
        var tool = Obj(-0.099f, -2.898f, typeof(BoxCollider), typeof(AudioSource));
        var g = Add<GrinderDrag>(tool, c =>
        {
            c.WoundCollider = Child(tool, 0f, 0f, typeof(BoxCollider), typeof(Animator));
            c.Wounds = Obj();
            Child(c.Wounds, -3f, 2f, typeof(BoxCollider));
            Child(c.Wounds, 3f, 2f, typeof(BoxCollider));
            c.StarPart = Obj(); c.BonePlacer = Obj(6f, 0f); c.BonePlacer.SetActive(false);
        });
        // The wounds sit at x -3 and x 3; each drag hides the wound it lands on, and BonePlacer
        // appears only after both are done.
        Drag(tool, V(-3f, 2f));
        Engine.Run(0.5f);
        Assert.False(g.Wounds.transform.GetChild(0).gameObject.activeSelf);
        Assert.False(g.BonePlacer.activeSelf);
        Drag(tool, V(3f, 2f));
        Engine.Run(1f);
        Assert.True(g.StarPart.activeSelf && g.BonePlacer.activeSelf);
        // BonePlacer slides in to x -0.09, and the grinder goes off to x -8.
        Assert.Equal(-0.09f, X(g.BonePlacer), 3);
        Assert.Equal(-8f, X(tool), 3);
    }

    [Fact]
    public void RodsGoOntoEachBoneOnceThenTheRodsSlideIn()
    {
        var tool = Obj(0f, -4f, typeof(BoxCollider));
        var b = Add<BonePlacer>(tool, c =>
        {
            Child(tool, 0f, 0f, typeof(BoxCollider));
            c.Bone1 = Obj(2f, 1f, typeof(BoxCollider)); c.Bone2 = Obj(-3f, 3f, typeof(BoxCollider)); c.Rods = Obj(6f, 0f);
        });
        Drag(b.gameObject, V(2f, 1f));
        Engine.Run(1.1f);
        // The first bone moves from x 2 to x -0.24.
        Assert.Equal(-0.24f, X(b.Bone1), 3);
        // A second drop on the same bone does not count.
        Drag(b.gameObject, V(-0.24f, 1f));
        Engine.Run(1.1f);
        // The rods have not moved, so the repeated drop was not counted.
        Assert.Equal(6f, X(b.Rods));
        Drag(b.gameObject, V(-3f, 3f));
        Engine.Run(2.2f);
        Assert.Equal(-0.78f, X(b.Bone2), 3);
        // After the second bone, which moves to x -0.78, the rods slide in to x 0.07.
        Assert.Equal(0.07f, X(b.Rods), 3);
        Assert.Equal(-8f, X(tool), 3);
    }

    [Fact]
    public void SmallBonesGoOnBothSpotsThenBringTheDrill()
    {
        var tool = Obj(0f, -4f, typeof(ScaleTo), typeof(MeshRenderer));
        var s = Add<DragSmallBones>(tool, c =>
        {
            c.Pointer = Obj(2f, 1f, typeof(BoxCollider)); c.Pointer2 = Obj(-2f, 1f, typeof(BoxCollider));
            c.SmallBones = Obj(); c.SmallBones2 = Obj(); c.SmallBones.SetActive(false); c.SmallBones2.SetActive(false);
            c.Drill = Obj(6f, 0f); c.StarParticle = Obj();
        });
        Drag(tool, V(2f, 1f));
        Engine.Run(0.3f);
        // The first drop shows only the first set of small bones; the second set needs the drop on
        // Pointer2.
        Assert.True(s.SmallBones.activeSelf && !s.SmallBones2.activeSelf);
        Drag(tool, V(-2f, 1f));
        Engine.Run(0.3f);
        Assert.True(s.SmallBones2.activeSelf);
        Engine.Run(0.5f);
        Assert.Equal(0f, X(s.Drill), 3);
        // By 1.1 s in all, the drill is at x 0 and the tool has been destroyed.
        Assert.True(!tool);
    }

    [Fact]
    public void ScrewsGoInTheFourSlotsThenBringTheScrewdriver()
    {
        var tool = Obj(0f, -4.13f, typeof(ScaleTo));
        var s = Add<DragScrew>(tool, c =>
        {
            c.Pointer = Obj(typeof(BoxCollider)); c.Screw = Obj(); c.ScrewDriver = Obj(6f, 0f); c.StarParticle = Obj();
            // The four slots sit at x -3, -1, 1 and 3 on y 1 and start hidden.
            for (int i = 0; i < 4; i++)
                Child(c.Screw, 2f * i - 3f, 1f).SetActive(false);
        });
        for (int i = 0; i < 4; i++)
        {
            Drag(tool, s.Screw.transform.GetChild(i).position);
            // Each slot shows as soon as the screw is dropped on it, and the tool gets 0.8 s
            // before the next drag.
            Assert.True(Shown(s.Screw, i));
            Engine.Run(0.8f);
        }
        Assert.Equal(0f, X(s.ScrewDriver), 3);
        Assert.True(!tool && s.StarParticle.activeSelf);
    }

    [Fact]
    public void ScrewdriverTightensTheFourScrewsThenBringsNext()
    {
        // The tool's child collider starts inactive, so the drop has to enable it.
        var tool = Obj(0f, -3.89f, typeof(ScaleTo), typeof(MeshRenderer));
        var d = Add<DragScrewDriver>(tool, c =>
        {
            Child(tool, 0f, 0f, typeof(BoxCollider)).SetActive(false);
            c.Pointer = Obj(typeof(BoxCollider)); c.Screw = Obj(); c.ScrewAfterTigt = Obj();
            for (int i = 0; i < 4; i++)
            {
                Child(c.Screw, 2f * i - 3f, 1f);
                Child(c.ScrewAfterTigt, 2f * i - 3f, 1f).SetActive(false);
            }
            c.ScrewDriverAnim = Obj(); c.ScrewDriverAnim.SetActive(false); c.StarParticle = Obj();
            c.Baloons = Obj(); c.Next = Obj(6f, 0f);
        });
        for (int i = 0; i < 4; i++)
        {
            Drag(tool, d.Screw.transform.GetChild(i).position);
            Assert.True(d.ScrewDriverAnim.activeSelf);
            // Each screw takes 3.3 s to tighten, after which the tightened copy replaces the loose
            // screw at that slot.
            Engine.Run(3.3f);
            Assert.True(Shown(d.ScrewAfterTigt, i) && !Shown(d.Screw, i));
        }
        Assert.True(d.Baloons.activeSelf && d.StarParticle.activeSelf);
        Engine.Run(0.2f);
        Assert.Equal(2.49f, X(d.Next), 3);
        // The next button is at x 2.49 within 0.2 s, and both the tool and the animation object
        // have been destroyed.
        Assert.True(!tool && !d.ScrewDriverAnim);
    }

    [Fact]
    public void BoneStraightenerTurnsBothBonesThenTheSceneSendsItAway()
    {
        Game();
        var scene = Add<surgeryScene>(Obj(), c =>
        {
            c.boneStraightner = Obj(0f, -4f); c.dragBoneStraightner = true;
            // The tip is tagged "BSTip" so that BSCollision reacts to it, and dragBoneStraightner
            // lets the press pick the tool up.
            Child(c.boneStraightner, 0f, 0f, typeof(BoxCollider2D)).tag = "BSTip";
            c.BoneStraightnerPerform = Obj(typeof(Animator), typeof(AudioSource)); c.BoneStraightnerPerform.SetActive(false);
            c.URBone = Obj(typeof(Animator)); c.ULBone = Obj(typeof(Animator));
        });
        var target = Add<BSCollision>(Obj(0f, 2f, typeof(BoxCollider2D), typeof(Image)), c => c.surgerySceneObjects = scene);
        Engine.Press(V(0f, -4f));
        Engine.DragTo(V(0f, 2f));
        Engine.Run(0.1f);
        Engine.Release();
        Assert.True(scene.BoneStraightnerPerform.activeSelf && !scene.boneStraightner.activeSelf);
        // The hit target hides its Image so that it cannot be hit twice.
        Assert.False(target.GetComponent<Image>().enabled);
        Engine.Run(1f);
        // The right bone turns about 1 s after the drop, and the left bone by 3 s, with the sound
        // played once for each.
        Assert.Equal("rotateBones", scene.URBone.GetComponent<Animator>().state);
        Assert.Null(scene.ULBone.GetComponent<Animator>().state);
        Engine.Run(2f);
        Assert.Equal("rotateBones", scene.ULBone.GetComponent<Animator>().state);
        Assert.Equal(2, scene.BoneStraightnerPerform.GetComponent<AudioSource>().plays);
        Engine.Run(2f);
        Assert.False(scene.BoneStraightnerPerform.GetComponent<Animator>().enabled);
        // By about 5 s the animation has stopped, and the straightener has been sent off to x -8.
        Assert.Equal(-8f, X(scene.BoneStraightnerPerform), 3);
    }
}
