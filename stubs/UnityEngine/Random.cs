// Stand-in for Unity's Random, on System.Random.
namespace UnityEngine;

public static class Random
{
    static readonly System.Random random = new System.Random();

    /// <summary>
    /// Below 1 always, unlike Unity's inclusive value.
    /// </summary>
    public static float value => (float)random.NextDouble();
    public static int Range(int minInclusive, int maxExclusive) => maxExclusive <= minInclusive ? minInclusive : random.Next(minInclusive, maxExclusive);
    public static float Range(float minInclusive, float maxInclusive) => minInclusive + value * (maxInclusive - minInclusive);
}
