// Stand-in for Unity's RaycastHit (a ray never hits here).
namespace UnityEngine;

public struct RaycastHit { }
