// Stand-in for Unity's Camera: main is the camera on "Main Camera"; rays follow its transform, field of view and aspect.
namespace UnityEngine;

public sealed class Camera : Behaviour
{
    [SerializeField] float m_FieldOfView = 60f;

    public static Camera main
    {
        get
        {
            var go = GameObject.Find("Main Camera");
            return go ? go.GetComponent<Camera>() : null;
        }
    }

    public float fieldOfView => m_FieldOfView;
    public float aspect => (float)Screen.width / Screen.height;

    public Ray ViewportPointToRay(Vector3 pos)
    {
        float h = Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);
        var direction = new Vector3((pos.x * 2f - 1f) * h * aspect, (pos.y * 2f - 1f) * h, 1f);
        return new Ray(transform.position, transform.rotation * direction);
    }
}
