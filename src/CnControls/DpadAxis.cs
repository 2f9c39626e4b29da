using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// One button of a Dpad: while pressed, its virtual axis reads AxisMultiplier.
    /// </summary>
    public class DpadAxis : MonoBehaviour
    {
        public string AxisName;
        public float AxisMultiplier;

        public RectTransform RectTransform
        {
            get { return GetComponent<RectTransform>(); }
        }

        private VirtualAxis _virtualAxis;
        private int _lastFingerId = -1;

        private void OnEnable()
        {
            _virtualAxis = _virtualAxis ?? new VirtualAxis(AxisName);
            CnInputManager.RegisterVirtualAxis(_virtualAxis);
        }

        private void OnDisable()
        {
            CnInputManager.UnregisterVirtualAxis(_virtualAxis);
        }

        public void Press(Vector2 screenPoint, Camera eventCamera, int pointerId)
        {
            _virtualAxis.Value = AxisMultiplier;
            _lastFingerId = pointerId;
        }

        /// <summary>
        /// Only the pointer that pressed the button releases it.
        /// </summary>
        public void TryRelease(int pointerId)
        {
            if (_lastFingerId == pointerId)
            {
                _virtualAxis.Value = 0f;
                _lastFingerId = -1;
            }
        }
    }
}
