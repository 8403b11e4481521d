// Stand-in for Google VR (GvrViewer, GvrHead): the host sets the head pose; Recenter makes the
// current pose straight ahead; a tracking GvrHead turns its camera with the pose.
using UnityEngine;

public class GvrViewer : MonoBehaviour
{
    private float yaw, pitch, yawCentro;

    public bool VRModeEnabled;

    public static GvrViewer Instance { get; private set; }

    public GvrViewer () => Instance = this;

    public Quaternion HeadRotation => Quaternion.Euler (pitch, yaw - yawCentro, 0);

    public void SetHeadPose (float yaw, float pitch)
    {
        this.yaw = yaw;
        this.pitch = pitch;
    }

    public void Recenter () => yawCentro = yaw;
}

public class GvrHead : MonoBehaviour
{
    public bool trackRotation = true;

    void Update ()
    {
        if (trackRotation) {
            transform.rotation = transform.parent.rotation * GvrViewer.Instance.HeadRotation;
        }
    }
}
