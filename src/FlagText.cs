/*
 * A floating text popup: SetString sets the text, then moves the object up by deltaY over _time
 * while fading it out. The object is destroyed when the move ends.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FlagText : MonoBehaviour
{
	public Text content;
	public CanvasGroup canvasGroup;
	[CNName("上移距离")]
	public float deltaY = 30;
	[CNName("上移时间")]
	public float _time = 2f;
	[CNName("淡出延时")]
	public float _delay = 1f;

	public void SetString(string s)
	{
		content.text = s;

		DoAction();
	}

	[ContextMenu("测试")]
	void DoAction()
	{
		transform.DOLocalMove(transform.localPosition + new Vector3(0, deltaY, 0), _time).OnComplete(OnMoveComplete);
		// The fade starts after _delay and lasts _time - _delay, so it ends with the move; with
		// values 2 and 1 it fades over the last second.
		canvasGroup.DOFade(0, _time - _delay).SetDelay(_delay);
	}

	void OnMoveComplete()
	{
		gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
