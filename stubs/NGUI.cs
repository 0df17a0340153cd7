// Stand-in for NGUI, the game's UI library: only the members that the game calls. Panels and sliders
// clamp to 0..1, tweens and the spring move their transforms over scaled time.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float current = 1;
    public float alpha { get => current; set => current = Math.Clamp(value, 0, 1); }
}

public class UISlider : MonoBehaviour
{
    float current;
    public float value { get => current; set => current = Math.Clamp(value, 0, 1); }
}

public class UILabel : MonoBehaviour { public string text = ""; }

public class UISprite : MonoBehaviour { }

public class UIScrollView : MonoBehaviour { }

/// <summary>The host runs onClick with current set to the button clicked.</summary>
public class UIButton : MonoBehaviour
{
    public static UIButton current;
    public Action onClick;
}

/// <summary>Plays from "from" to "to" over duration seconds, or back.</summary>
public class UITweener : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 0.5f;
    float factor;
    int direction;

    public void Play() => direction = 1;
    public void PlayReverse() => direction = -1;

    protected void Update()
    {
        if (direction == 0) return;
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
        Apply(Vector3.Lerp(from, to, factor));
        if (factor == 0 || factor == 1) direction = 0;
    }

    protected virtual void Apply(Vector3 value) { }
}

public class TweenPosition : UITweener
{
    protected override void Apply(Vector3 value) => transform.localPosition = value;
}

public class TweenScale : UITweener
{
    protected override void Apply(Vector3 value) => transform.localScale = value;
}

/// <summary>Springs its transform to target, then disables itself.</summary>
public class SpringPanel : MonoBehaviour
{
    public static SpringPanel instance;
    public Vector3 target;
    public float strength = 8;

    void Awake() => instance = this;

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, strength * Time.deltaTime);
        var left = target - transform.localPosition;
        if (left.x * left.x + left.y * left.y + left.z * left.z < 1)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}
