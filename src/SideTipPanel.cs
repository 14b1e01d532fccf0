using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows an aside dialog's lines one after another and hides itself after the last one.
/// </summary>
public class SideTipPanel : MonoBehaviour
{
    public Text content;
    public float lineTime = 3f;

    public void SetTipContent(Dialog dialog)
    {
        gameObject.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(ShowLines(dialog));
    }

    private IEnumerator ShowLines(Dialog dialog)
    {
        foreach (DialogInfo info in dialog.infos)
        {
            content.text = info.content;
            yield return new WaitForSeconds(lineTime);
        }
        gameObject.SetActive(false);
    }
}
