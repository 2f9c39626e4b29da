using System.Collections.Generic;
using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// Holds the virtual axes that the on-screen controls register, by name.
    /// </summary>
    public static class CnInputManager
    {
        private static readonly Dictionary<string, List<VirtualAxis>> _virtualAxisDictionary = new Dictionary<string, List<VirtualAxis>>();

        /// <summary>
        /// The value of the axis registered under this name; of the one with the greatest magnitude
        /// where several are, 0 where none is.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            List<VirtualAxis> axes;
            float value = 0f;
            if (_virtualAxisDictionary.TryGetValue(axisName, out axes))
            {
                foreach (var axis in axes)
                {
                    if (System.Math.Abs(axis.Value) > System.Math.Abs(value))
                        value = axis.Value;
                }
            }
            return value;
        }

        public static void RegisterVirtualAxis(VirtualAxis virtualAxis)
        {
            if (!_virtualAxisDictionary.ContainsKey(virtualAxis.Name))
                _virtualAxisDictionary[virtualAxis.Name] = new List<VirtualAxis>();
            _virtualAxisDictionary[virtualAxis.Name].Add(virtualAxis);
        }

        public static void UnregisterVirtualAxis(VirtualAxis virtualAxis)
        {
            List<VirtualAxis> axes;
            if (_virtualAxisDictionary.TryGetValue(virtualAxis.Name, out axes))
                axes.Remove(virtualAxis);
        }
    }
}
