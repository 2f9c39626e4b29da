/*
 * Extends SimpleJoystick by passing each axis magnitude through SensitivityCurve after a drag,
 * keeping the original sign.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class SensitiveJoystick : SimpleJoystick
    {
        public AnimationCurve SensitivityCurve = new AnimationCurve(new Keyframe(0, 0, 1, 1), new Keyframe(1, 1, 1, 1));

        public override void OnDrag(PointerEventData eventData)
        {
            base.OnDrag(eventData);

            float h = HorizontalAxis.Value;
            float v = VerticalAxis.Value;
            float hSign = Mathf.Sign(h);
            float vSign = Mathf.Sign(v);

            // Example: if the curve maps 0.5 to 0.25, h = -0.5 becomes -1 * Evaluate(0.5) = -0.25.
            HorizontalAxis.Value = hSign * SensitivityCurve.Evaluate(hSign * h);
            VerticalAxis.Value = vSign * SensitivityCurve.Evaluate(vSign * v);
        }
    }
}
