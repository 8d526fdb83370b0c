using UnityEngine;

/// <summary>
/// Pulses the object's scale each frame. It starts by shrinking x and y by Speed until y reaches
/// ScaleDown, then grows them until x reaches ScaleUp, and repeats. z is set to 0 on every step.
/// </summary>
public class ScaleTo : MonoBehaviour
{
    bool isScalein = true, isScaleOut;

    public float ScaleUp, ScaleDown, Speed;

    private void Start()
    {
    }
    private void Update()
    {
        if (isScalein)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x - Speed, gameObject.transform.localScale.y - Speed, 0f);
            if (gameObject.transform.localScale.y <= ScaleDown)
            {
                isScalein = false;
                isScaleOut = true;
            }
        }
        // This is not an else-if: on the frame that reaches ScaleDown, the object also takes one
        // growth step.
        if (isScaleOut)
        {
            gameObject.transform.localScale = new Vector3(gameObject.transform.localScale.x + Speed, gameObject.transform.localScale.y + Speed, 0f);
            if (gameObject.transform.localScale.x >= ScaleUp)
            {
                isScalein = true;
                isScaleOut = false;
            }
        }
    }
}
