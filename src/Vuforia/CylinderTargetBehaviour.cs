using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CylinderTargetBehaviour interface.
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
}
