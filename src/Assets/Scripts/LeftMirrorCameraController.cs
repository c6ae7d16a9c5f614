using UnityEngine;

/// <summary>
/// This script is working as a component of left mirror object.
/// The left mirror object consisits of reflection plane with a flipped 2D texture and a horizontally fliplled camera.
/// </summary>
public class LeftMirrorCameraController : MonoBehaviour
{
    protected Camera cam;

    // Flip the projection horizontally for the mirror image.
    void OnPreCull()
    {
        // The matrices are reset before scaling. Otherwise the flip would compound every frame and
        // the image would alternate between mirrored and normal.
        cam.ResetWorldToCameraMatrix();
        cam.ResetProjectionMatrix();
        // Negating the x scale mirrors the image horizontally.
        cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale( new Vector3( -1, 1, 1 ) );
    }

    // The flipped projection reverses the triangle winding, so invert backface culling while rendering.
    void OnPreRender()
    {
        GL.SetRevertBackfacing( true );
    }

    void OnPostRender()
    {
        GL.SetRevertBackfacing( false );
    }

    void Start()
    {
        cam = GetComponent<Camera>();
    }

    void Update()
    {
    }
}
