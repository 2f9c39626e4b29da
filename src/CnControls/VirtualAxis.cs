using UnityEngine;

namespace CnControls
{
    /// <summary>
    /// Creates a virtual axis which can be controlled by other game objects on the screen.
    /// Virtual axis values are read using the CnInputManager.GetAxis().
    /// </summary>
    public class VirtualAxis
    {
        /// <summary>
        /// Constructor creates an axis with the specifeid name.
        /// </summary>
        /// <param name="name">Name.</param>
        public VirtualAxis(string name)
        {
            // Value starts at zero until a control writes to it; Name is the key
            // CnInputManager.GetAxis reads the value by.
            Name = name;
        }

        /// <summary>
        /// The name of the virtual input axis.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The last value of the virtual input.
        /// </summary>
        public float Value { get; set; }
    }
}
