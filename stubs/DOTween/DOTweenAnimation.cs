// Stand-in for DOTween Pro's DOTweenAnimation component (its inspector-made tweens are not rebuilt; DOKill stops the tweens of its object).
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOKill()
        {
            foreach (Tween t in TweenRunner.Find(x => x.target == gameObject || (x.target is Component c && c.gameObject == gameObject))) t.Kill();
        }
    }
}
