using UnityEngine;

/// <summary>
/// Chinese label of a field in the inspector, optionally with its value range.
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Field)]
public class CNNameAttribute : PropertyAttribute
{
    public string name;
    public float min;
    public float max;

    public CNNameAttribute(string name)
    {
        this.name = name;
    }

    public CNNameAttribute(float min, float max, string name)
    {
        this.min = min;
        this.max = max;
        this.name = name;
    }
}
