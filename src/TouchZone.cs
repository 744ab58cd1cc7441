/*
 * Turns drags on this UI element into movement per drag event, scaled by 0.01 and exposed through
 * rTouchXcur and rTouchYcur.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TouchZone : MonoBehaviour, IPointerDownHandler, IDragHandler {
    private float rTouchX;
    private float rTouchY;
    public float rTouchXcur { get; set; }
    public float rTouchYcur { get; set; }

    public void OnPointerDown(PointerEventData eventData)
    {
        rTouchX = eventData.position.x;
        rTouchY = eventData.position.y;
    }

    public void OnDrag (PointerEventData eventData){
        // Measured from the previous event, not from the press, so a 50-pixel move right gives
        // 0.5. The last value stays after the drag ends.
        rTouchXcur = (eventData.position.x - rTouchX) * 0.01f;
        rTouchYcur = (eventData.position.y - rTouchY) * 0.01f;
        rTouchX = eventData.position.x;
        rTouchY = eventData.position.y;
    }
}
