// Stand-in for the position tween of a UI tween library, which is not part of this project:
// moves transform.localPosition between from and to over duration, printing one line per call.
using System;
using UnityEngine;

public class TweenPosition : MonoBehaviour
{
    public Vector3 from, to;
    public float duration = 1f;
    float factor;
    bool forward = true;

    void Update()
    {
        factor = Math.Clamp(factor + (forward ? 1f : -1f) * Time.deltaTime / duration, 0f, 1f);
        transform.localPosition = Vector3.Lerp(from, to, factor);
        if (factor == (forward ? 1f : 0f))
        {
            enabled = false;
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    public void PlayReverse()
    {
        Play(false);
    }

    void Play(bool toEnd)
    {
        print("Tween " + name + (toEnd ? " forward" : " reverse"));
        forward = toEnd;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        print("Tween " + name + " reset");
        factor = forward ? 0f : 1f;
        transform.localPosition = forward ? from : to;
    }
}
