// Stand-in for 2D Toolkit, a renderer (not rebuilt here): its sprite, text mesh and button keep
// what the game sets on them and draw nothing. A host calls the handler that a button names.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1f, 1f, 1f, 1f);
}

public class tk2dTextMesh : MonoBehaviour
{
    public string text;
}

public class tk2dButton : MonoBehaviour { }
