// Stand-in for DOTween's DOTweenComponent: on the hidden "[DOTween]" object, advances all live tweens each frame.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenComponent : MonoBehaviour
    {
        private void Update()
        {
            Tween.UpdateAll(Time.deltaTime);
        }
    }
}
