/*
 * Pulses the object's local scale around startScale every frame, using unscaled time so it keeps
 * moving while the game is paused.
 */
using UnityEngine;

public class ScaleWobble : MonoBehaviour
{
    public float pulseScale;
    public Vector3 startScale;
    public float speed = 1;
    // Update is called once per frame
    void Update()
    {
        var wantedScale = Vector3.one;
        // Example: with startScale (1,1,1) and pulseScale 0.2, each axis swings between 0.8 and
        // 1.2, one cycle every 2π/speed seconds.
        wantedScale.x = startScale.x + (float)(System.Math.Cos(Time.unscaledTime * speed) * pulseScale);
        wantedScale.y = startScale.y + (float)(System.Math.Cos(Time.unscaledTime * speed) * pulseScale);
        wantedScale.z = startScale.z + (float)(System.Math.Cos(Time.unscaledTime * speed) * pulseScale);
        transform.localScale = wantedScale;

    }
}
