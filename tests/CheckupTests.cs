/*
 * Tests the checkup tools, which come one after another. Each test builds a GameManager, puts a
 * tool at (0, -4) with its fields wired, then drags it onto the spot the script reacts to.
 * Engine.Run moves time on until the step ends. A face counts as shown when its child 0 is active.
 * A finished step lights the stars, sends the tool off to x -8 or hides it, and slides the next
 * tool from x 6 to x 0.
 */
using UnityEngine;
using Xunit;

public class CheckupTests : Host
{
    /// <summary>
    /// Two children, all shown or all hidden. The tests read only child 0.
    /// </summary>
    static GameObject Faces(bool shown) { return Kids(2, shown); }

    [Fact]
    public void ThermometerReadsTheTemperatureThenBringsTheStethoscope()
    {
        Game();
        var t = Add<DragThermometer>(Obj(0f, -4f, typeof(ScaleTo), typeof(MeshRenderer), typeof(AudioSource)), s =>
        {
            // Child 0 is the text mesh that shows the reading.
            Child(s.gameObject, 0f, 0f, typeof(tk2dTextMesh));
            Child(s.gameObject, 0f, 0f);
            Child(s.gameObject, 0f, 0f);
            // The Pointer stands at (0, 2), the spot the drag below ends on.
            s.Pointer = Obj(0f, 2f, typeof(BoxCollider)); s.StethoScop = Obj(5f, 0f); s.StarParticle = Obj();
            s.SadFace = Faces(false); s.HappyFace = Faces(true);
        });
        Drag(t.gameObject, V(0f, 2f));
        Engine.Run(2f);
        Assert.True(Shown(t.SadFace, 0) && !Shown(t.HappyFace, 0));
        var text = t.transform.GetChild(0).GetComponent<tk2dTextMesh>();
        // After 2 s the reading is still climbing, somewhere between 20 and 90. It reaches 100
        // within 5 s more.
        Assert.InRange(int.Parse(text.text), 20, 90);
        Engine.Run(5f);
        Assert.Equal("100", text.text);
        Assert.True(Shown(t.HappyFace, 0) && !Shown(t.SadFace, 0) && t.StarParticle.activeSelf);
        Assert.Equal(-8f, X(t.gameObject), 3);
        Assert.Equal(0f, X(t.StethoScop), 3);
    }

    [Fact]
    public void StethoscopeListensToTheHeartThenBringsTheBloodPressureMachine()
    {
        Game();
        var s = Add<StethoScript>(Obj(0f, -4f, typeof(ScaleTo), typeof(BoxCollider)), c =>
        {
            // The listening spot starts hidden.
            c.StethoPoint = Obj(typeof(BoxCollider)); c.StethoPoint.SetActive(false);
            c.StethoMachine = Obj(6f, 0f); Child(c.StethoMachine, 0f, 0f, typeof(AudioSource));
            c.BPMachine = Obj(6f, -3f); c.StarParticle = Obj(); c.SadFace = Faces(false); c.HappyFace = Faces(true);
        });
        // The drop slides the machine from x 6 to 2.26 and makes the heart child pulse.
        Drag(s.gameObject, V(0.7f, -0.34f));
        Engine.Run(2f);
        Assert.Equal(2.26f, X(s.StethoMachine), 3);
        Assert.True(Shown(s.SadFace, 0));
        var heart = s.StethoMachine.transform.GetChild(0);
        Assert.NotEqual(1f, heart.localScale.x);
        // After 2 more seconds the heart's sound is on, but the patient is not happy yet. After 3
        // more, the BP machine arrives and the stethoscope is switched off.
        Engine.Run(2f);
        Assert.True(heart.GetComponent<AudioSource>().enabled && !Shown(s.HappyFace, 0));
        Engine.Run(3f);
        Assert.True(Shown(s.HappyFace, 0) && s.StarParticle.activeSelf);
        Assert.Equal(0f, X(s.BPMachine), 3);
        Assert.False(s.gameObject.activeSelf);
    }

    [Fact]
    public void BloodPressureMachineTurnsItsNeedleEightTimesThenBringsTheInjection()
    {
        Game();
        var b = Add<DragBpMachine>(Obj(0f, -4f, typeof(ScaleTo), typeof(MeshRenderer)), c =>
        {
            // The machine's child 0 is the needle, and it starts hidden.
            c.Pointer = Obj(typeof(BoxCollider)); c.BpMachine = Kids(2, true); c.BpMachine.SetActive(false);
            c.Injection = Obj(6f, 0f); c.Cotton = Obj(6f, 0f); c.StarParticle = Obj();
            c.SadFace = Faces(false); c.HappyFace = Faces(true);
        });
        Drag(b.gameObject, V(1.94f, -2.108f));
        // These hold right after the drop, with no Run in between.
        Assert.True(b.BpMachine.activeSelf && !b.GetComponent<MeshRenderer>().enabled && Shown(b.SadFace, 0));
        Assert.Equal(2.38f, X(b.BpMachine), 3);
        var needle = b.BpMachine.transform.GetChild(0);
        for (int i = 0; i < 8; i++)
        {
            b.ShowBpAnim();
            Engine.Run(0.5f);
            // Each call plus 0.5 s turns the needle 45 degrees back. For example, the first call
            // gives (360 - 45 + 360) % 360 = 315, and the eighth gives 0.
            Assert.Equal((360f - 45f * (i + 1) + 360f) % 360f, needle.localEulerAngles.z, 2);
        }
        Engine.Run(1f);
        Assert.False(b.BpMachine.activeSelf);
        Assert.True(Shown(b.HappyFace, 0) && !Shown(b.SadFace, 0) && b.StarParticle.activeSelf);
        Assert.Equal(0f, X(b.Injection), 3);
        // The cotton stays at x 6: only the injection is brought in.
        Assert.Equal(6f, X(b.Cotton), 3);
    }

    /// <summary>
    /// Builds a syringe with a collider child. The plunger Pullar starts at (1, 1), and the mask
    /// waits at x 6.
    /// </summary>
    DragInjection Injection(bool isSkincutting)
    {
        Game();
        var syringe = Obj(0f, -4f, typeof(ScaleTo), typeof(AudioSource));
        return Add<DragInjection>(syringe, c =>
        {
            c.InjectionCollider = Child(syringe, 0f, 0f, typeof(BoxCollider));
            c.Pointer = Obj(typeof(BoxCollider)); c.Pullar = Obj(1f, 1f); c.Filler = Obj();
            c.DetEffect = Obj(typeof(tk2dSprite)); c.Mask = Obj(6f, 0f); c.StarParticle = Obj();
            c.SadFace = Faces(false); c.HappyFace = Faces(true); c.isSkincutting = isSkincutting;
        });
    }

    [Fact]
    public void InjectionInjectsThenBringsTheMask()
    {
        var j = Injection(false);
        Drag(j.gameObject, V(-1.58f, -0.89f));
        Engine.Run(1.5f);
        Assert.True(Shown(j.SadFace, 0) && !Shown(j.HappyFace, 0));
        // 1.5 s after the drop the syringe is tilted to 124 degrees about z.
        Assert.Equal(124f, j.transform.localEulerAngles.z, 2);
        Engine.Run(3f);
        // Pushing the plunger moves it from x 1 to 0.55 and empties the filler's y scale to 0.
        Assert.Equal(0.55f, X(j.Pullar), 3);
        Assert.Equal(0f, j.Filler.transform.localScale.y, 3);
        Assert.True(j.DetEffect.GetComponent<tk2dSprite>().color.a <= 0f);
        Assert.True(Shown(j.HappyFace, 0) && !Shown(j.SadFace, 0) && j.StarParticle.activeSelf);
        Assert.Equal(-8f, X(j.gameObject), 3);
        Assert.Equal(0f, X(j.Mask), 3);
    }

    [Fact]
    public void InjectionForSkinCuttingLeavesTheFaces()
    {
        var j = Injection(true);
        Drag(j.gameObject, V(-1.58f, -0.89f));
        Engine.Run(1.5f);
        // For skin cutting the faces are already happy at 1.5 s, while the plain injection still
        // shows the sad one.
        Assert.True(Shown(j.HappyFace, 0) && !Shown(j.SadFace, 0));
        Engine.Run(3f);
        Assert.Equal(0f, X(j.Mask), 3);
    }

    [Fact]
    public void OxygenMaskThenAPressOnTheMachineMakesThePatientHappy()
    {
        Game();
        // The faces, steam and stars are shared by the mask and the oxygen machine. Each character
        // child gets its own animated child.
        GameObject characters = Kids(2, true), sad = Faces(false), happy = Faces(true), steam = Obj(), stars = Obj();
        foreach (Transform c in new[] { characters.transform.GetChild(0), characters.transform.GetChild(1) })
            Child(c.gameObject, 0f, 0f, typeof(Animator), typeof(MeshRenderer));
        var mask = Obj(0f, -4f, typeof(ScaleTo));
        var m = Add<DragMask>(mask, c =>
        {
            c.MaskCollider = Child(mask, 0f, 0f, typeof(BoxCollider)); c.Pointer = Obj(typeof(BoxCollider));
            c.OxyMachine = Obj(-6f, 3f, typeof(MeshRenderer)); c.StarParticle = stars; c.Characters = characters;
            c.HappyFace = happy; c.SadFace = sad; c.Steam = steam; steam.SetActive(false);
        });
        Drag(mask, V(-0.01f, 1.36f));
        Engine.Run(1f);
        Assert.True(Shown(sad, 0) && !Shown(happy, 0) && steam.activeSelf);
        // The drop brings the machine from x -6 to -1.76.
        Assert.Equal(-1.76f, X(m.OxyMachine), 3);
        var o = Add<OxiScript>(m.OxyMachine, c =>
        {
            c.OxiScreen = Kids(3, false); c.OxiMask = mask; c.Baloons = Obj(); c.Baloons.SetActive(false);
            c.NextButton = Obj(6f, 0f); c.HappyFace = happy; c.Characters = characters; c.SadFace = sad;
            c.Steam = steam; c.StarParticles = stars;
        });
        // A tap on the machine's spot shows screen children 0 and 2.
        Engine.Press(V(-1.76f, 3f));
        Engine.Release();
        Assert.True(Shown(o.OxiScreen, 0) && Shown(o.OxiScreen, 2));
        // The balloons come out between 2.9 s and 3.1 s after the tap. At the same time the
        // patient turns happy and the steam stops.
        Engine.Run(2.9f);
        Assert.False(o.Baloons.activeSelf);
        Engine.Run(0.2f);
        Assert.True(Shown(happy, 0) && !Shown(sad, 0) && o.Baloons.activeSelf && !steam.activeSelf);
        Engine.Run(1f);
        Assert.Equal(2.55f, X(o.NextButton), 3);
        // The screen and the mask are destroyed, so they test false.
        Assert.True(!o.OxiScreen && !o.OxiMask);
    }
}
