using UnityEngine;

/// <summary>
/// Управление камерой заднего вида.
/// </summary>
public class RearViewMirrorCameraController : MonoBehaviour {
	/// <summary>Горизонтальный наклон.</summary>
	public float horizontalOblique;
	/// <summary>Вертикальный наклон.</summary>
	public float verticalOblique;

	/// <summary>Камера.</summary>
	protected Camera cam;

	/// <summary>
	/// Действия до рендера камеры.
	/// </summary>
	private void OnPreCull () {
		// Resetting first keeps the x flip from compounding frame after frame. The matrices are
		// rebuilt before each render.
		cam.ResetWorldToCameraMatrix();
		cam.ResetProjectionMatrix();
		// Negative x scale mirrors the image horizontally, as in a real mirror.
		cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
	}
	
	/// <summary>
	/// Действия перед рендером камеры.
	/// </summary>
	private void OnPreRender() {
		// Mirroring reverses triangle winding, so culling is inverted for this camera's render.
		GL.SetRevertBackfacing(true);
	}
	
	/// <summary>
	/// Действия после рендера камеры.
	/// </summary>
	private void OnPostRender() {
		// Restored so other cameras cull normally.
		GL.SetRevertBackfacing(false);
	}
	
	/// <summary>
	/// Задания перед первым кадром.
	/// </summary>
	private void Start() {
		cam = GetComponent<Camera>();
		cam.projectionMatrix = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
	}
	
	/// <summary>
	/// Обновление перед рендерингом.
	/// </summary>
	private void Update () {}

	/// <summary>
	/// Задать горизонтальное и вертикальное отображение в зеркале заднего вида.
	/// </summary>
	/// <param name="horizObl">Горизонтальное отображение.</param>
	/// <param name="vertObl">Вертикальное отображение.</param>
	private void SetObliquenessAndMirror(float horizObl, float vertObl) {
		Matrix4x4 obliqueMat = cam.projectionMatrix * Matrix4x4.Scale(new Vector3(-1, 1, 1));
		// Set the horizontal per-pixel translation funtion.
		obliqueMat[0, 2] = horizObl;
		// Set the vertical per-pixel translation funtion.
		obliqueMat[1, 2] = vertObl;
		cam.projectionMatrix = obliqueMat;
	}
}
