// Stand-in for Unity's Space attribute (inspector spacing).
namespace UnityEngine;

public class SpaceAttribute : PropertyAttribute
{
    public SpaceAttribute(float height) { }
}
