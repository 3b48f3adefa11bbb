/*
 * Each frame it turns to face Camera.main using yaw only, by aiming at the camera's position moved
 * to the object's own height.
 */
using UnityEngine;

public class PJBillBoard : MonoBehaviour
{

    public Camera m_cam;
    void Start()
    {
        m_cam = Camera.main;
    }

    // Update is called once per frame
    void Update()
    {
        m_cam = Camera.main;
        var v = m_cam.transform.position - transform.position;
        v.x = v.z = 0.0f;
        transform.LookAt(m_cam.transform.position - v); //Orientate
    }
}
