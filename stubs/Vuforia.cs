// Stand-in for Vuforia: the behaviours the scene and src/Vuforia use, and a renderer whose
// recommended frame rate is derived from the hints. The hand markers' poses come from the host.
using System;
using UnityEngine;

namespace Vuforia
{
    public class VuforiaBehaviour : MonoBehaviour
    {
    }

    public class VideoBackgroundBehaviour : MonoBehaviour
    {
    }

    public class HideExcessAreaBehaviour : MonoBehaviour
    {
    }

    public class BackgroundPlaneAbstractBehaviour : MonoBehaviour
    {
    }

    public class CloudRecoAbstractBehaviour : MonoBehaviour
    {
    }

    public class CylinderTargetAbstractBehaviour : MonoBehaviour
    {
    }

    public class VuforiaRenderer
    {
        [Flags]
        public enum FpsHint
        {
            NO_VIDEOBACKGROUND = 1,
            FAST = 2
        }

        public static VuforiaRenderer Instance { get; } = new VuforiaRenderer ();

        /// <summary>30 with the camera feed shown, 60 without; FAST adds a quarter.</summary>
        public int GetRecommendedFps (FpsHint flags)
        {
            int fps = flags.HasFlag (FpsHint.NO_VIDEOBACKGROUND) ? 60 : 30;
            return flags.HasFlag (FpsHint.FAST) ? fps + fps / 4 : fps;
        }
    }
}
