using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    /// <summary>
    /// An on-screen stick: the offset of the finger from its centre, up to MovementRange pixels,
    /// drives a horizontal and a vertical virtual axis from -1 to 1.
    /// </summary>
    public class SimpleJoystick : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
    {
        public float MovementRange = 50f;
        public string HorizontalAxisName = "Horizontal";
        public string VerticalAxisName = "Vertical";
        public ControlMovementDirection JoystickMoveAxis = ControlMovementDirection.Both;

        protected VirtualAxis HorizontalAxis;
        protected VirtualAxis VerticalAxis;

        protected virtual void OnEnable()
        {
            HorizontalAxis = HorizontalAxis ?? new VirtualAxis(HorizontalAxisName);
            VerticalAxis = VerticalAxis ?? new VirtualAxis(VerticalAxisName);
            CnInputManager.RegisterVirtualAxis(HorizontalAxis);
            CnInputManager.RegisterVirtualAxis(VerticalAxis);
        }

        protected virtual void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(HorizontalAxis);
            CnInputManager.UnregisterVirtualAxis(VerticalAxis);
        }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            OnDrag(eventData);
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            Vector2 offset = eventData.position - (Vector2)transform.position;
            if (offset.magnitude > MovementRange)
                offset = offset.normalized * MovementRange;
            if ((JoystickMoveAxis & ControlMovementDirection.Horizontal) == 0)
                offset.x = 0f;
            if ((JoystickMoveAxis & ControlMovementDirection.Vertical) == 0)
                offset.y = 0f;

            HorizontalAxis.Value = offset.x / MovementRange;
            VerticalAxis.Value = offset.y / MovementRange;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            HorizontalAxis.Value = 0f;
            VerticalAxis.Value = 0f;
        }
    }
}
