// Stand-in for Unity's Texture2D.
namespace UnityEngine;

public sealed class Texture2D : Texture
{
    Texture2D() { }

    /// <summary>
    /// Keeps only the size; Unity's also allocates pixels.
    /// </summary>
    public Texture2D(int width, int height)
    {
        this.width = width;
        this.height = height;
    }
}
