/*
 * Shows the NEW badge once for a mode whose PlayerPrefs flag is 1, then resets the flag to 0 and
 * saves.
 */
using UnityEngine;

public class ModeUnlockLogic : MonoBehaviour
{
    public GameObject imageNew;
    public GameMode mode;
    private void Awake()
    {
        bool isUnlock = PlayerPrefs.GetInt(mode.ToString(), 0) == 1;
        if (isUnlock)
        {
            imageNew.SetActive(true);
            PlayerPrefs.SetInt(mode.ToString(), 0);
            PlayerPrefs.Save();
        }
    }
}
