using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

public class SoundManager : Singleton<SoundManager>
{
    public bool MusicOn { get; set; }
    public bool EffectOn { get; set; }
    public AudioSource PlayEffect(AudioClip clip, bool loop = false) { return default; }
    public void SetMusic() { }
}
