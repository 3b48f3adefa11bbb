/*
 * A per-camera settings component holding the offset, rotation, field of view, moving flag and
 * fixed position. Its two static helpers switch the object named "Main Camera" between perspective
 * and orthographic projection. Both helpers look the camera up by name and read CameraCfg from
 * that same object, so the object must carry both components. Both also turn MovingEnable off.
 */
using UnityEngine;

public class CameraCfg :MonoBehaviour
{
    public Vector3 RelativePos = new Vector3(0, 11.2f, -3);

    public Vector3 RelativeRot = new Vector3(75, 0, 0);
    
    public float FOV = 35f;

    public bool MovingEnable = true;

    public Vector3 FixedPos = new Vector3(15, 16f, 4f);

    /// <summary>
    /// Sets only the component's FOV field; Camera.fieldOfView itself is not changed here.
    /// </summary>
    public static void GoPerspective()
    {
        var bg = GameObject.Find("Main Camera").GetComponent<Camera>();
        bg.orthographic = false;
        bg.nearClipPlane = .01f;
        bg.farClipPlane = 20;
        bg.GetComponent<CameraCfg>().FOV = 35f;
        bg.GetComponent<CameraCfg>().RelativeRot = new Vector3(65, 0, 0);
        bg.GetComponent<CameraCfg>().FixedPos = new Vector3(15, 15f, 4f);
        bg.GetComponent<CameraCfg>().MovingEnable = false;
    }

    public static void GoOrthographic()
    {
        var bg = GameObject.Find("Main Camera").GetComponent<Camera>();
        bg.orthographic = true;
        bg.orthographicSize = 5f;
        bg.nearClipPlane = .01f;
        bg.farClipPlane = 20;
        bg.GetComponent<CameraCfg>().RelativeRot = new Vector3(65, 0, 0);
        bg.GetComponent<CameraCfg>().FixedPos = new Vector3(15, 16f, 4f);
        bg.GetComponent<CameraCfg>().MovingEnable = false;
    }

    
}
