using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the BackgroundPlaneAbstractBehaviour interface.
    /// </summary>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
