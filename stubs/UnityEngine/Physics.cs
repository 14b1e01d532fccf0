// Stand-in for Unity's Physics: there is no physics, so a ray hits nothing.
namespace UnityEngine;

public static class Physics
{
    public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
    {
        hitInfo = default(RaycastHit);
        return false;
    }
}
