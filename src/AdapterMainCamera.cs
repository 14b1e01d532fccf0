/*
 * Stretches the attached mesh so it exactly fills the camera's view at the mesh's local z
 * distance, once, in Awake. Awake caches the mesh and the camera transform, using Camera.main when
 * no camera is set. ScaleThis then asks GetCorners for the four view corners at that distance and
 * divides the visible width and height by the mesh's size read from its first vertex.
 */
using UnityEngine;

public class AdapterMainCamera : MonoBehaviour
{
    protected Mesh mesh ;
    protected Transform tx;
    public Camera theCamera;
	public void Awake ()
	{
        mesh = this.GetComponent<MeshFilter>().mesh;
        if (theCamera == null)
            theCamera = Camera.main;
        // tx must be set before ScaleThis runs, because GetCorners builds every corner from it.
        tx = theCamera.transform;
        ScaleThis();
	}

    void ScaleThis()
    {
        //校正阔度和高度
        float meshDistant = transform.localPosition .z;
        Vector3[] corners = GetCorners(meshDistant);
        // Corners 0 and 1 are top-left and top-right, so their distance is the full visible width;
        // corners 1 and 3 are top-right and bottom-right, giving the full height.
        float width = (corners[0] - corners[1]).magnitude;
        float height = (corners[1] - corners[3]).magnitude;
        Vector3[] verts = mesh.vertices;
        // Takes vertex 0 as a corner of a mesh centred on its origin, so |x|*2 is the mesh width;
        // a quad with vertex 0 at (-0.5, -0.5) and a visible width of 10 gets x scale 10.
        float currentMeshWidth = width / Mathf.Abs(verts[0].x * 2);
        float currentMeshHeight = height / Mathf.Abs(verts[0].y * 2);
        transform.localScale = new Vector3(currentMeshWidth, currentMeshHeight, 1); 
    }

    Vector3[] GetCorners(float distance)
    {
        Vector3[] corners = new Vector3[4]; // 0 : TL ; 1 : TR ; 2 : BL ; 3 : BR 
        float halfFOV = (theCamera.fieldOfView * 0.5f) * Mathf.Deg2Rad;
        float aspect = theCamera.aspect;
        // This is half the visible height, distance * tan(fov/2); a 60 degree fov at distance 10
        // gives about 5.77, and width is that half-height times aspect.
        float height = distance * Mathf.Tan(halfFOV);
        float width = height * aspect;
        corners[0] = tx.position - (tx.right * width);
        corners[0] += tx.up * height;
        corners[0] += tx.forward * distance;

        corners[1] = tx.position + (tx.right * width);
        corners[1] += tx.up * height;
        corners[1] += tx.forward * distance;

        corners[2] = tx.position - (tx.right * width);
        corners[2] -= tx.up * height;
        corners[2] += tx.forward * distance;

        corners[3] = tx.position + (tx.right * width);
        corners[3] -= tx.up * height;
        corners[3] += tx.forward * distance;
        return corners;
    }

}
