using UnityEngine;

/// <summary>
/// Shared art and sounds, set in its view Singletons/ResourceConfigScript.
/// </summary>
public class ResourceConfigScript : Singleton<ResourceConfigScript>
{
    public AudioClip btnAudio;
    public Sprite coinIcon;
    public Sprite diamondIcon;
    public Sprite[] gunSprite;
    public Sprite[] arenaRankIcon;
}
