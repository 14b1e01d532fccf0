// Stand-in for Unity's PropertyAttribute.
namespace UnityEngine;

public class PropertyAttribute : System.Attribute { }
