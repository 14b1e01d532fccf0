using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public string id;
        public void DORestart() { }
        public void DORewind() { }
        public void DOPlayBackwards() { }
        public void DORestartById(string id) { }
        public void DOPlayBackwardsById(string id) { }
    }
}
