// Stand-in for NGUI, the UI toolkit that the game's panels are built with: only the members that
// the game and its player call. Widgets keep their size and texture; tweens move, scale or fade
// over game time. Nothing is drawn.
using System;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public enum AspectRatioSource { Free, BasedOnWidth, BasedOnHeight }

    private int mWidth = 100, mHeight = 100;
    private AspectRatioSource mKeep;
    private float aspectRatio = 1;

    /// <summary>Once set to a side, the other side follows the ratio the widget had then.</summary>
    public AspectRatioSource keepAspectRatio
    {
        get { return mKeep; }
        set { mKeep = value; aspectRatio = (float)mWidth / mHeight; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; if (mKeep == AspectRatioSource.BasedOnWidth) mHeight = (int)Math.Round(value / aspectRatio); }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; if (mKeep == AspectRatioSource.BasedOnHeight) mWidth = (int)Math.Round(value * aspectRatio); }
    }

    internal void Resize(int w, int h) { mWidth = w; mHeight = h; }
}

public class UITexture : UIWidget
{
    public Texture mainTexture;

    /// <summary>Sizes the widget to its texture's own size.</summary>
    public void MakePixelPerfect()
    {
        if (mainTexture != null)
            Resize(mainTexture.width, mainTexture.height);
    }
}

public class UILabel : UIWidget
{
    public string text;
}

public class UIButton : MonoBehaviour
{
    public bool isEnabled = true;
    /// <summary>What a click calls: the handler the button is wired to in the scene.</summary>
    internal Action onClick;
}

public class UICenterOnChild : MonoBehaviour
{
}

/// <summary>Plays from 0 to 1 (forward) or back to 0 (reverse) over duration while enabled.</summary>
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1;
    internal bool pingPong;
    internal float factor;
    private int direction = 1;

    public void PlayForward() { direction = 1; enabled = true; }
    public void PlayReverse() { direction = -1; enabled = true; }
    public void ResetToBeginning() { factor = direction > 0 ? 0 : 1; Sample(factor); }

    void Update()
    {
        factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
        Sample(factor);
        if (factor == (direction > 0 ? 1 : 0))
        {
            if (pingPong)
                direction = -direction;
            else
                enabled = false;
        }
    }

    protected abstract void Sample(float f);
}

public class TweenScale : UITweener
{
    public Vector3 from, to = new Vector3(1, 1, 1);

    protected override void Sample(float f) { transform.localScale = from + (to - from) * f; }
}

public class TweenAlpha : UITweener
{
    public float from = 1, to = 0, value = 1;

    protected override void Sample(float f) { value = from + (to - from) * f; }
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    public bool worldSpace;

    protected override void Sample(float f)
    {
        Vector3 position = from + (to - from) * f;
        if (worldSpace)
            transform.position = position;
        else
            transform.localPosition = position;
    }

    /// <summary>Moves the object from where it is to the position over duration seconds.</summary>
    public static TweenPosition Begin(GameObject go, float duration, Vector3 position, bool worldSpace)
    {
        TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
        tween.worldSpace = worldSpace;
        tween.from = worldSpace ? go.transform.position : go.transform.localPosition;
        tween.to = position;
        tween.duration = duration;
        tween.factor = 0;
        tween.PlayForward();
        return tween;
    }
}

public static class NGUITools
{
    /// <summary>Calls the named method, whatever its access, on every component of every active object.</summary>
    public static void Broadcast(string funcName)
    {
        foreach (Component component in Engine.Active().SelectMany(go => go.components).ToList())
            Engine.Send(component, funcName);
    }
}
