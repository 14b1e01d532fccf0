/*
 * Shows cash and diamonds from the game state and keeps both texts current through change
 * callbacks registered in Awake and removed in OnDestroy.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;


public class UIMoneyPanel : MonoBehaviour
{
    public Text DiaNum;
    public Text CoinNum;

    protected GameState gameState;


    public void Awake()
    {
        gameState = Zombie3D.GameApp.GetInstance().GetGameState();

        CoinNum.text = gameState.Cash.ToString();
        DiaNum.text = gameState.Diamond.ToString();


        gameState.RegisterCashNum(OnCashChanged);
        gameState.RegisterDiaNum(OnDiamondChanged);
    }
    void OnDestroy()
    {
        // Skips removal when Awake cached no game state, since no callbacks were registered then.
        if (gameState == null)
        {
            return;
        }

        gameState.RemoveCashNum(OnCashChanged);
        gameState.RemoveDiaNum(OnDiamondChanged);
    }

    public void DoOpenShop()
    {
        Singleton<UIMgr>.Instance.ShowUI(UIPage.UIShop);
    }

    void OnCashChanged()
    {
        CoinNum.text = gameState.Cash.ToString();
    }

    void OnDiamondChanged()
    {
        DiaNum.text = gameState.Diamond.ToString();
    }
}
