// Stand-in for the DOTween animation library: tweens only animate, so they do nothing here.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }
        public void DOPause() { }
        public void DORewind() { }
        public void DOPlayForward() { }
        public void DOPlayBackwards() { }
    }
}
