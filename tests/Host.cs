using System;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The host's part: builds only the objects a job touches, as a scene would hold them.
public abstract class Host
{
    protected Host() { Engine.Reset(); }

    protected static Vector3 V(float x, float y) { return new Vector3(x, y, 0f); }

    protected static GameObject Obj(params Type[] with) { return Obj(0f, 0f, with); }

    protected static GameObject Obj(float x, float y, params Type[] with) { return Child(null, x, y, with); }

    // x and y are from the parent's spot.
    protected static GameObject Child(GameObject parent, float x, float y, params Type[] with)
    {
        var g = new GameObject("o");
        if (parent)
            g.transform.SetParent(parent.transform);
        g.transform.localPosition = V(x, y);
        foreach (var t in with)
            g.AddComponent(t);
        return g;
    }

    // A parent whose n children, at its spot, are shown or hidden.
    protected static GameObject Kids(int n, bool shown, params Type[] with)
    {
        var g = Obj();
        for (int i = 0; i < n; i++)
            Child(g, 0f, 0f, with).SetActive(shown);
        return g;
    }

    // Adds a script with its fields set, then activates it, as a scene load does.
    protected static T Add<T>(GameObject g, Action<T> set = null) where T : Component
    {
        g.SetActive(false);
        var s = g.AddComponent<T>();
        set?.Invoke(s);
        g.SetActive(true);
        return s;
    }

    protected static GameManager Game(int characterID = 0)
    {
        return Add<GameManager>(Obj(), m => m.characterID = characterID);
    }

    protected static DMAD Ads(Action<DMAD> set = null)
    {
        return Add<DMAD>(Obj(), d =>
        {
            d.gPBannerID = "banner";
            d.gPInterstitialID = "inter";
            d.gPCrossPromoID = "cross";
            d.gPRewardedID = "rewarded";
            d.bundleIdentifier = "com.doctor";
            set?.Invoke(d);
        });
    }

    // The banner box a screen names in its Start, with its text child.
    protected static tk2dTextMesh SceneBox()
    {
        var box = Obj(typeof(Animator));
        box.name = "SceneBox";
        return Child(box, 0f, 0f, typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>();
    }

    protected static AvatarandLevelScript Menu()
    {
        var menu = Obj();
        menu.name = "Tk2dMenuFinal";
        return Add<AvatarandLevelScript>(menu, a => { a.LevelText = Obj(typeof(tk2dTextMesh)).GetComponent<tk2dTextMesh>(); a.LevelUp = Obj(); a.LevelUp.SetActive(false); });
    }

    // Presses the tool where it stands, drags it to the spot and holds it there a moment.
    protected static void Drag(GameObject tool, Vector3 to, float hold = 0.1f)
    {
        Engine.Press(tool.transform.position);
        Engine.DragTo(to);
        Engine.Run(hold);
        Engine.Release();
    }

    protected static float X(GameObject g) { return g.transform.position.x; }
    protected static float Y(GameObject g) { return g.transform.position.y; }
    protected static bool Shown(GameObject g, int child) { return g.transform.GetChild(child).gameObject.activeSelf; }
}
