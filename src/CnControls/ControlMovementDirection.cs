/*
 * Bit flags for movement axes, where Both combines Horizontal and Vertical.
 */
namespace CnControls {
    using UnityEngine;
    using System;

    [Flags]
    public enum ControlMovementDirection
    {
        Horizontal = 0x1,
        Vertical = 0x2,
        Both = 0x3,
    }
}
