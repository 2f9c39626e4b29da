/*
 * Routes each pointer press to whichever DpadAxis regions contain the press position, and sends
 * every release to all of them so each can decide by pointer id whether to let go.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class Dpad : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public DpadAxis[] DpadAxis;

        public Camera CurrentEventCamera { get; set; }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Keeps the previous camera when the event carries none, so later hit tests still have
            // one.
            CurrentEventCamera = eventData.pressEventCamera ?? CurrentEventCamera;

            foreach (var pointer in DpadAxis)
            {
                bool pressed = RectTransformUtility.RectangleContainsScreenPoint(pointer.RectTransform, eventData.position, CurrentEventCamera);
                if (pressed)
                    pointer.Press(eventData.position, CurrentEventCamera, eventData.pointerId);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            foreach (var pointer in DpadAxis)
            {
                pointer.TryRelease(eventData.pointerId);
            }
        }
    }
}
