// Stand-in for DOTween's DOTweenAnimation: a tween of its own GameObject set up in the view.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id = "";
        public DOTweenAnimationType animationType;
        public float duration = 1;
        public float delay;
        public float endValueFloat;
        public Vector3 endValueV3;
        public bool autoPlay = true;
        public UnityEvent onComplete = new UnityEvent();

        private Tween tween;
        private bool created;

        private void Start()
        {
            CreateTween();
        }

        /// <summary>Creates the tween once: Fade on the CanvasGroup or Graphic, Scale/LocalMove on the transform.</summary>
        private void CreateTween()
        {
            if (created) return;
            created = true;
            Tweener t = null;
            // Only LocalMove, Scale and Fade (on a CanvasGroup or Graphic) make a tween in this
            // stub, unlike DOTween's DOTweenAnimation, which also animates Move, Rotate, Color and
            // more. Any other type leaves no tween, and the DO methods then do nothing.
            switch (animationType)
            {
                case DOTweenAnimationType.LocalMove: t = transform.DOLocalMove(endValueV3, duration); break;
                case DOTweenAnimationType.Scale: t = transform.DOScale(endValueV3, duration); break;
                case DOTweenAnimationType.Fade:
                    CanvasGroup group = GetComponent<CanvasGroup>();
                    Graphic graphic = GetComponent<Graphic>();
                    if (group) t = group.DOFade(endValueFloat, duration);
                    else if (graphic) t = DOTweenModuleUI.Fade(graphic, endValueFloat, duration);
                    break;
            }
            if (t == null) return;
            t.SetDelay(delay).OnComplete(() =>
            {
                if (onComplete != null) onComplete.Invoke();
            });
            t.id = id;
            t.autoKill = false;
            t.playing = autoPlay;
            tween = t;
        }

        public void DORestart()
        {
            CreateTween();
            if (tween != null && tween.active) tween.Restart();
        }

        public void DORewind()
        {
            CreateTween();
            if (tween != null && tween.active) tween.Rewind(true);
        }

        public void DOPlayBackwards()
        {
            CreateTween();
            if (tween != null && tween.active) tween.PlayBackwards();
        }

        public void DORestartById(string id)
        {
            CreateTween();
            Tween.PlayById(id, true);
        }

        public void DOPlayBackwardsById(string id)
        {
            CreateTween();
            Tween.PlayById(id, false);
        }
    }
}
