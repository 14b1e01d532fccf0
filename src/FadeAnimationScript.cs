using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class FadeAnimationScript : MonoBehaviour
{
    public bool enableAlphaAnimation;
    public static FadeAnimationScript GetInstance() { return default; }
    public void FadeInBlack(NoneParamDelegate onFinished) { }
    public void FadeInBlack(float time, NoneParamDelegate onFinished) { }
    public void FadeOutBlack(float time, NoneParamDelegate onFinished) { }
}
