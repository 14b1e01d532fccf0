using System.Collections.Generic;
using UnityEngine;
using Zombie3D;

[System.AttributeUsage(System.AttributeTargets.Field)]
public class CNNameAttribute : PropertyAttribute
{
    public CNNameAttribute(string name) { }
    public CNNameAttribute(float min, float max, string name) { }
}
