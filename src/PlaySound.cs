/*
 * Plays clip through SoundManager whenever this object's Button is clicked; Awake needs that
 * Button to be present.
 */
using UnityEngine;
using UnityEngine.UI;
using Zombie3D;

public class PlaySound : MonoBehaviour
{
    public AudioClip clip;
    void Awake()
    {
        gameObject.GetComponent<Button> ().onClick.AddListener (OnBtnPressed);
    }

	void OnBtnPressed ()
	{
        Singleton<SoundManager>.Instance.PlayEffect(clip);
    }
}
