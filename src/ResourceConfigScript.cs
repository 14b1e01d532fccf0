using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class ResourceConfigScript : Singleton<ResourceConfigScript>
{
    public AudioClip btnAudio;
    public Sprite coinIcon;
    public Sprite diamondIcon;
    public Sprite[] gunSprite;
    public Sprite[] arenaRankIcon;
}
