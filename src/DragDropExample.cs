/*
 * When a dragged item is released over an object carrying the surface marker, a copy of the prefab
 * is parented to that surface at the last UI hit point and the dragged item is destroyed. Any
 * other release falls back to the base drag-and-drop handling.
 */
using UnityEngine;

/// <summary>
/// Example drag and drop functionality.
/// </summary>

[AddComponentMenu("NGUI/Examples/Drag and Drop Item (Example)")]
public class ExampleDragDropItem : UIDragDropItem
{
	public GameObject prefab;

	protected override void OnDragDropRelease (GameObject surface)
	{
		if (surface != null)
		{
			ExampleDragDropSurface dds = surface.GetComponent<ExampleDragDropSurface>();

			if (dds != null)
			{
				GameObject go = NGUITools.AddChild(dds.gameObject, prefab);
				go.transform.localScale = dds.transform.localScale;
				Transform trans = go.transform;
				trans.position = UICamera.lastWorldPosition;
				// The extra 90° turn about X points the copy's up axis, not its forward axis,
				// along the hit surface's normal, so it sits flat on the surface.
				if (dds.rotatePlacedObject) trans.rotation = Quaternion.LookRotation(UICamera.lastHit.normal) * Quaternion.Euler(90f, 0f, 0f);
				NGUITools.Destroy(gameObject);
				return;
			}
		}
		base.OnDragDropRelease(surface);
	}
}

[AddComponentMenu("NGUI/Examples/Drag and Drop Surface (Example)")]
public class ExampleDragDropSurface : MonoBehaviour
{
	public bool rotatePlacedObject = false;
}
