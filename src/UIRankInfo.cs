/*
 * One leaderboard row: Init writes the rank, name and score texts and shows the three highlight
 * objects only for the player's own entry.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRankInfo : MonoBehaviour {
    public GameObject dian;
    public GameObject select1;
    public GameObject select2;

    public Text rank;
    public Text username;
    public Text score;

    public void Init(int _rank, string _username, int _score,bool isSelect)
    {
        rank.text = _rank.ToString();
        username.text = _username;
        score.text = _score.ToString();
        dian.SetActive(isSelect);
        select1.SetActive(isSelect);
        select2.SetActive(isSelect);
    }

}
