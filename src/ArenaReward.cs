using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One wave row of the arena page: its reward (cash and diamonds, or a gun) on a got or complete
/// background, marked when it is the wave reached.
/// </summary>
public class ArenaReward : MonoBehaviour
{
    public Text level;
    public Image bg;
    public GameObject current;
    public GameObject cashItem;
    public GameObject diaItem;
    public GameObject gunItem;
    public Text cashText;
    public Text diaText;
    public Text gunText;
    public Image gunImage;

    public void Init(int lv, string gunName, Sprite gunSprite, Sprite _bg, bool isCurrent)
    {
        SetWave(lv, _bg, isCurrent);
        cashItem.SetActive(false);
        diaItem.SetActive(false);
        gunItem.SetActive(true);
        gunText.text = gunName;
        gunImage.sprite = gunSprite;
    }

    public void Init(int lv, int cash, int dia, Sprite _bg, bool isCurrent)
    {
        SetWave(lv, _bg, isCurrent);
        cashItem.SetActive(cash != 0);
        diaItem.SetActive(dia != 0);
        gunItem.SetActive(false);
        cashText.text = cash.ToString();
        diaText.text = dia.ToString();
    }

    private void SetWave(int lv, Sprite _bg, bool isCurrent)
    {
        level.text = "WAVE " + lv.ToString();
        bg.sprite = _bg;
        current.SetActive(isCurrent);
    }
}
