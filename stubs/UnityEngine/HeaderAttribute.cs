// Stand-in for Unity's Header attribute (an inspector label).
namespace UnityEngine;

public class HeaderAttribute : PropertyAttribute
{
    public HeaderAttribute(string header) { }
}
