// Stand-in for Unity's AudioSource: keeps its settings; with no device and blank clips only a looping clip keeps playing.
namespace UnityEngine;

public sealed class AudioSource : Behaviour
{
    [SerializeField] AudioClip m_Clip;
    [SerializeField] bool m_Loop, m_Mute;
    [SerializeField] float m_Volume = 1f;
    bool playing;

    public AudioClip clip { get => m_Clip; set => m_Clip = value; }
    public bool loop { get => m_Loop; set => m_Loop = value; }
    public bool mute { get => m_Mute; set => m_Mute = value; }
    public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
    public bool isPlaying => playing && m_Loop && m_Clip != null;
    public void Play() => playing = true;
    public void Stop() => playing = false;
}
