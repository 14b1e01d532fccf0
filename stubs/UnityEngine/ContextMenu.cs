// Stand-in for Unity's ContextMenu attribute (an editor menu item; nothing at run time).
namespace UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)]
public sealed class ContextMenu : System.Attribute
{
    public ContextMenu(string itemName) { }
}
