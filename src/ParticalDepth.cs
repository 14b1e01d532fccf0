/*
 * On each enable, sets the sorting order of every renderer on this object and its children to
 * order.
 */
using UnityEngine;

public class ParticalDepth : MonoBehaviour 
{
	public int order;
    private void OnEnable()
    {

        Renderer[] renders = this.GetComponentsInChildren<Renderer>();
        for (int i = 0, c = renders.Length; i < c; ++i)
        {
            var render = renders[i];
            render.sortingOrder = order;
        }
    }
}
