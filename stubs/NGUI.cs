// Stand-ins for NGUI's widgets and tweens: a label, a texture and the alpha and scale tweens,
// which move their value toward its end or its start over their duration in real (unscaled) time.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text;
    public Color color = Color.white;
}

public class UITexture : MonoBehaviour
{
    public Texture mainTexture;
}

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    /// <summary>0 at the start value, 1 at the end value.</summary>
    public float factor;
    /// <summary>What the inspector wires to run when a play reaches its end.</summary>
    public System.Action onFinished;
    int direction;

    public void PlayForward() { direction = 1; }
    public void PlayReverse() { direction = -1; }

    void Update()
    {
        if (direction == 0) return;
        float end = direction > 0 ? 1f : 0f;
        factor = Mathf.Clamp(factor + direction * Time.unscaledDeltaTime / duration, 0f, 1f);
        // Frames of 0.02 s add up to the whole duration only within float rounding.
        if (System.Math.Abs(end - factor) < 0.001f) factor = end;
        Sample();
        if (factor == end)
        {
            direction = 0;
            if (onFinished != null) onFinished();
        }
    }

    protected virtual void Sample() { }
}

public class TweenAlpha : UITweener
{
    public float from = 0f, to = 1f;
    public float value { get { return factor == 1f ? to : from + (to - from) * factor; } }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.zero, to = Vector3.one;

    protected override void Sample() { transform.localScale = factor == 1f ? to : Vector3.Lerp(from, to, factor); }
}

public static class NGUITools
{
    public static int RandomRange(int min, int max) { return Random.Range(min, max + 1); }
}
