/*
 * Turns drags on this UI element into pitch and yaw for the target transform, starting from a
 * fixed orientation.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class MassiveCloudsCameraPad : MonoBehaviour,
    IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public Transform target;

    [Range(0.01f, 1f)]
    public float sensitivity = 1f;

    private float pitch = -16f;
    private float yaw = 90f;

    public void OnBeginDrag(PointerEventData eventData)
    {
    }
    public void Start()
    {
        target.rotation = Quaternion.Euler(pitch, yaw, 0);
        }
    public void OnDrag(PointerEventData eventData)
    {
        var dragDelta = eventData.delta;

        // Dragging upward lowers pitch: 10 pixels at sensitivity 1 takes -16 to -26; the ±85 clamp
        // stops the view flipping over the poles.
        pitch = Mathf.Clamp(
            pitch - dragDelta.y * sensitivity,
            -85f,
            85f
        );

        // Repeat wraps yaw into 0..360, so 355 plus 10 becomes 5.
        yaw = Mathf.Repeat(
            yaw + dragDelta.x * sensitivity,
            360f
        );

        target.rotation = Quaternion.Euler(pitch, yaw, 0f);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }
}
