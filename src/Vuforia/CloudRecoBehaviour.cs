using UnityEngine;

namespace Vuforia
{
    /// <summary>
    /// A custom handler that implements the CloudRecoBehaviour interface.
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
}
