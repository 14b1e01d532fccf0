// Stand-in for Unity's Texture2D.
namespace UnityEngine;

public sealed class Texture2D : Texture { }
