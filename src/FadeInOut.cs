using UnityEngine;
using DG.Tweening;

// The loading cover: forward darkens it, backwards clears it.
public class FadeInOut : MonoBehaviour
{
    public DOTweenAnimation _fade;

    void GoFadeIn()
    {
        _fade.DOPlayBackwards();
    }

    void GoFadeOut()
    {
        _fade.DOPlayForward();
    }
}
