// Stand-in for Unity's AudioClip: a blank sound asset.
namespace UnityEngine;

public sealed class AudioClip : Object { }
