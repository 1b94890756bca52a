/*
 * Invisible graphic that still takes pointer raycasts: it accepts every raycast it is tested
 * against and builds an empty mesh, so it draws nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


namespace TORVEVIK.UnityToolkit.UI
{
    public class UITouchable : Graphic
    {

        public override bool Raycast(Vector2 sp, Camera eventCamera)
        {
            return true;
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
        }
    }

}
