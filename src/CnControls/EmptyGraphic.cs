/*
 * A UI Graphic whose mesh is emptied on every rebuild, so nothing draws.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CnControls
{
    public class EmptyGraphic : Graphic
    {
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }
}
