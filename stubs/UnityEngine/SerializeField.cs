// Stand-in for Unity's SerializeField attribute: a non-public field that Instantiate and views copy and set.
namespace UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Field)]
public sealed class SerializeField : System.Attribute { }
