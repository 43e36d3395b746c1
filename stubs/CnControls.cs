// Stand-in for CN Controls (CnControls): a small working replacement written from the scripts'
// calls, not the plug-in's code. A DpadAxis holds its AxisMultiplier on its axis while pressed.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

namespace CnControls
{
    public class DpadAxis : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public string AxisName = "Horizontal";
        public float AxisMultiplier = 1;

        public void OnPointerDown(PointerEventData eventData) { CnInputManager.pressed.Add(this); }
        public void OnPointerUp(PointerEventData eventData) { CnInputManager.pressed.Remove(this); }
    }

    public static class CnInputManager
    {
        internal static readonly HashSet<DpadAxis> pressed = new HashSet<DpadAxis>();

        /// <summary>What the pressed DpadAxes hold on that axis; 0 when none does.</summary>
        public static float GetAxis(string axisName)
        {
            float value = 0;
            foreach (DpadAxis axis in pressed)
                if (axis && axis.AxisName == axisName) value += axis.AxisMultiplier;
            return value;
        }
    }
}
