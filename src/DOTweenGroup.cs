using UnityEngine;
using DG.Tweening;

// Plays the tweens of a panel together.
public class DOTweenGroup : MonoBehaviour
{
    public DOTweenAnimation[] _tweens;

    void DOTweenGroupPlay()
    {
        foreach(DOTweenAnimation _tween in _tweens)
        {
            _tween.DORewind();
            _tween.DOPlayForward();
        }
    }

    void DOTweenGroupPlayBack()
    {
        foreach(DOTweenAnimation _tween in _tweens)
        {
            _tween.DOPlayBackwards();
        }
    }
}
