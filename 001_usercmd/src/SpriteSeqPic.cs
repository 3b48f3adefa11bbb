/*
 * Plays a flipbook on this renderer's material. The grid size and frame rate come from material
 * properties. Each frame the elapsed time picks a cell, and _SeqParam is written with the cell
 * size in x and z and the cell offset in y and w. Playback starts at the top-left cell, runs left
 * to right and downward, holds the last frame, and restarts whenever the component is enabled.
 */
using UnityEngine;

public class SpriteSeqPic:MonoBehaviour
{
    Material _mat;
    private int _spriteX;
    private int _spriteY;
    private float _currentTime;
    private int _speed;
    private Vector4 _seqParam = new Vector4();

    void Awake()
    {
        _mat = GetComponent<MeshRenderer>().material;
        _spriteX = _mat.GetInt("_SizeX");
        _spriteY = _mat.GetInt("_SizeY");
        _speed = _mat.GetInt("_Speed");

        _seqParam.x = 1.0f / _spriteX;
        _seqParam.z = 1.0f / _spriteY;

        reset();
    }

    void OnEnable()
    {
        reset();
    }

    public void Update()
    {
        _currentTime += Time.deltaTime;
        int index = (int)(_currentTime * _speed);

        // Past the last cell nothing is written, so the last frame stays shown.
        if (index >= _spriteX * _spriteY)
            return;
        
        // Example with a 4x4 grid at speed 10 and 0.5 seconds elapsed: index 5 gives pos_x 1 and
        // pos_y 2, so the offsets are 0.25 and 0.5.
        var pos_y = _spriteY - index / _spriteX - 1;
        var pos_x = index % _spriteX;

        _seqParam.y = pos_x * _seqParam.x;
        _seqParam.w = pos_y * _seqParam.z;

        _mat.SetVector("_SeqParam", _seqParam);
    }

    public void reset()
    {
        _currentTime = 0f;

        var pos_y = _spriteY - 1;
        var pos_x = 0;

        _seqParam.y = pos_x * _seqParam.x;
        _seqParam.w = pos_y * _seqParam.z;

        _mat.SetVector("_SeqParam", _seqParam);
    }
}
