// Stand-in for the NGUI widgets that the screens use (not NGUI's code). Nothing is drawn: the
// widgets hold what would be shown, and the start prints it.
using UnityEngine;

public class UIWidgetContainer : MonoBehaviour { }

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = Color.white;
}

public class UILabel : MonoBehaviour
{
    public string text = string.Empty;
}

public class UITexture : MonoBehaviour { }

public class UIRoot : MonoBehaviour { }

public class UIPanel : MonoBehaviour
{
    public float width;
    public float height;
    public Transform cachedTransform { get { return transform; } }
}

public class UIProgressBar : MonoBehaviour
{
    public float value = 1;
}

/// <summary>Moves localPosition from from to to over duration seconds of game time, after delay.</summary>
public class TweenPosition : MonoBehaviour
{
    public Vector3 from;
    public Vector3 to;
    public float duration = 1;
    public float delay;
    float startTime;
    bool playing;

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
    {
        TweenPosition tp = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tp.from = go.transform.localPosition;
        tp.to = pos;
        tp.duration = duration;
        tp.delay = 0;
        tp.ResetToBeginning();
        tp.PlayForward();
        return tp;
    }

    public void ResetToBeginning()
    {
        playing = false;
        transform.localPosition = from;
    }

    public void PlayForward()
    {
        startTime = Time.time;
        playing = true;
    }

    void Update()
    {
        if (!playing) return;
        float f = Mathf.Min(1, Mathf.Max(0, (Time.time - startTime - delay) / duration));
        transform.localPosition = from + (to - from) * f;
        playing = f < 1;
    }
}
