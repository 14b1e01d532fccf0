// Stand-in for Unity's Sprite: a blank image asset.
namespace UnityEngine;

public sealed class Sprite : Object
{
    public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { name = texture ? texture.name : "" };
}
