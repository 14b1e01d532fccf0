/*
 * Forwards a press to UILevel with this button's id, and shows the selected marker only when the
 * selected index equals that id.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBtn : MonoBehaviour
{
    public int id;
    public Image levelType;
    public Image levelState;
    public Text LevelID;
    public UILevel uiLevel;
    public Image selected;
    public void OnLevelPressed()
    {
        uiLevel.OnLevelPressed(id);
    }

    public void Refresh()
    {

    }    

    public void OnSelectLevel(int index)
    {
        selected.gameObject.SetActive(index == id);
    }
}
