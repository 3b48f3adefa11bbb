/*
 * Makes the main camera follow one fighter using the offsets, rotation, field of view and fixed
 * position read from a CameraCfg component on that camera. SetFollower loads this config and moves
 * the camera at once, and each later Update either eases the camera toward the follower plus
 * RelativePos or pins it at FixedPos. A CameraShakeFx component is added on the first following
 * Update and triggered by OnHeroCameraShake.
 */
using UnityEngine;

public class CameraMgr : Singleton<CameraMgr>
{
    public Vector3 RelativePos;
    public Vector3 RelativeRot;
    public float FOV;
    public bool MovingEnable = false;
    public Vector3 FixedPos;

    private bool _blFollowing = false;
    private Fighter _follower = null;
    public CameraShakeFx m_heroShakeFx = null;

    public CameraMgr()
    {
    }

    public void SetFollower(Fighter fighter)
    {
        _follower = fighter;
        _blFollowing = true;
        LoadCfg();
        this.Update();
    }

    public void LoadCfg()
    {
        CameraCfg comp = Camera.main.GetComponent<CameraCfg>();
        if (comp == null)
        {
            // When the camera has no config, a default one is added with MovingEnable on, so the
            // camera follows rather than staying fixed.
            comp = Camera.main.gameObject.AddComponent<CameraCfg>();
            comp.MovingEnable = true;
        }
        this.RelativePos = comp.RelativePos;
        this.RelativeRot = comp.RelativeRot;
        this.FOV = comp.FOV;
        this.MovingEnable = comp.MovingEnable;
        this.FixedPos = comp.FixedPos;

        Camera.main.transform.localEulerAngles = RelativeRot;
        Camera.main.fieldOfView = FOV;
    }

    public void StopOrContinueFollow(bool value)
    {
        _blFollowing = value;
    }


    public void Update()
    {
        if (!_blFollowing || _follower == null)
        {
            return;
        }

        if (m_heroShakeFx == null) 
        {
            m_heroShakeFx = Camera.main.transform.gameObject.AddComponent<CameraShakeFx>();
        }

        if (MovingEnable)
        {
            Vector3 dir = Singleton<PlayerMgr>.Instance.m_hero.forward;
            Vector3 pos = this.RelativePos + _follower.position;

            // Moves 75% of the remaining gap on each call, e.g. a 4-unit gap shrinks to 1 then
            // 0.25, so the speed depends on how often Update runs.
            Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, pos, 0.75f);
        }
        else
        {
            Camera.main.transform.position = FixedPos;
        }
    }

    public void OnHeroCameraShake()
    {
        // Does nothing until Update has added the shake component.
        if (m_heroShakeFx != null)
        {
            m_heroShakeFx.OnShakeEnable();
        }
    }

    public void Clear()
    {
        _follower = null;
        _blFollowing = false;
    }
}
