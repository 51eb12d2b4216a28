// Stand-in for the CnControls joystick asset: the axes are the ones that the host sets.
using UnityEngine;

namespace CnControls
{
    public static class CnInputManager
    {
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Host.Horizontal : axisName == "Vertical" ? Host.Vertical : 0f;
    }
}
