// The star that flies from a tapped coin to the top bar (_target), then goes away with its effect.
using UnityEngine;

namespace BW.Common
{
    public class StarEffect : MonoBehaviour
    {
        public GameObject _target;

        private void Start()
        {
            if (_target == null)
            {
                Destroy(transform.parent != null ? transform.parent.gameObject : gameObject);
                return;
            }
            LeanTween.move(gameObject, _target.transform.position, 0.6f).setOnComplete(OnComplete);
        }

        void OnComplete()
        {
            iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one * 1.3f, "time", 0.2f));
            // The 0.3 s delay lets the 0.2 s grow to 1.3 finish first, so the target pulses and
            // then returns to its normal size.
            iTween.ScaleTo(_target, iTween.Hash("scale", Vector3.one, "time", 0.2f, "delay", 0.3f));
            Destroy(transform.parent != null ? transform.parent.gameObject : gameObject);
        }
    }
}
