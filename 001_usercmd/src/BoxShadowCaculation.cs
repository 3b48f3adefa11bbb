/*
 * Keeps this object's mesh UVs in step with the boxes on the map, giving each box cell a 0-to-1
 * quad while every other vertex stays at UV (0,0). Awake zeroes the UVs, reads the map size and
 * subscribes to the box added and removed events. Those events only set a dirty flag. The next
 * Update rebuilds the whole UV array from the fixed and server NPC lists, then clears the flag, so
 * several changes in one frame cost one rebuild.
 */
using UnityEngine;

public class BoxShadowCaculation : MonoBehaviour
{
    private MeshFilter _meshFilter;
    private int _widthX2;
    private int _length;
    private bool _isDirty;

    void Awake()
    {
        _meshFilter = this.GetComponent<MeshFilter>();
        if(_meshFilter != null) {
            // Starts with an all-zero UV set of the same length, so no box quad shows until the
            // first rebuild; since _isDirty starts false, that rebuild waits for a box event.
            _meshFilter.mesh.uv = new Vector2[_meshFilter.mesh.uv.Length];
        }

        _widthX2 = Singleton<SceneInterface>.Instance.GetMapCol() * 2;
        _length = Singleton<SceneInterface>.Instance.GetMapRow();
        _isDirty = false;
        // The same delegate is removed in OnDestroy, so the dispatcher does not keep calling a
        // destroyed component.
        EventDispatcher.Instance.AddEventListener(BattleEvent.Box_Added, onBoxChanged);
        EventDispatcher.Instance.AddEventListener(BattleEvent.Box_Removed, onBoxChanged);
    }

    void OnDestroy()
    {
        EventDispatcher.Instance.RemoveEventListener(BattleEvent.Box_Added, onBoxChanged);
        EventDispatcher.Instance.RemoveEventListener(BattleEvent.Box_Removed, onBoxChanged);
    }

    void Update()
    {
        if (_meshFilter == null)
        {
            return;
        }

        if (!_isDirty)
        {
            return;
        }
     
        // A fresh zeroed array each rebuild means a removed box simply loses its quad without any
        // explicit clearing.
        var uvArray = new Vector2[_meshFilter.mesh.uv.Length];
        foreach (var item in Singleton<NpcMgr>.Instance.GetFixedNpc()) {
			int npcId = item.Value.m_fixedNpcDataModel.m_npcCfg.Id;
			if (!isBox (npcId)) {
					continue;
				}
            // The quad is written at startIdx, startIdx+1 and the two vertices _widthX2 further
            // on, with U and V running 0 to 1 across them.
            int startIdx = getUVStartIndexByCellXZ(item.Value.m_fixedNpcDataModel.m_cellX, item.Value.m_fixedNpcDataModel.m_cellZ);
            uvArray[startIdx].x = 0f;
            uvArray[startIdx].y = 0f;
            uvArray[startIdx + 1].x = 1f;
            uvArray[startIdx + 1].y = 0f;
            uvArray[startIdx + _widthX2].x = 0f;
            uvArray[startIdx + _widthX2].y = 1f;
            uvArray[startIdx + _widthX2 + 1].x = 1f;
            uvArray[startIdx + _widthX2 + 1].y = 1f;
        }

		foreach (var item in Singleton<NpcMgr>.Instance.GetSvrNpc()) {
			int npcId = item.Value.m_fixedNpcDataModel.m_npcCfg.Id;
			if (!isBox (npcId)) {
				continue;
			}
			int startIdx = getUVStartIndexByCellXZ (item.Value.m_fixedNpcDataModel.m_cellX, item.Value.m_fixedNpcDataModel.m_cellZ);
			uvArray [startIdx].x = 0f;
			uvArray [startIdx].y = 0f;
			uvArray [startIdx + 1].x = 1f;
			uvArray [startIdx + 1].y = 0f;
			uvArray [startIdx + _widthX2].x = 0f;
			uvArray [startIdx + _widthX2].y = 1f;
			uvArray [startIdx + _widthX2 + 1].x = 1f;
			uvArray [startIdx + _widthX2 + 1].y = 1f;
		}

        _meshFilter.mesh.uv = uvArray;
        _isDirty = false;
    }

    private void onBoxChanged(BaseEvent evt)
    {
        _isDirty = true;
    }

    private int getUVStartIndexByCellXZ(int cellX, int cellZ)
    {
        // Rows are counted from the far end of Z. Example with 10 columns and 8 rows: _widthX2 is
        // 20, and cell (3,0) gives 2*(3+7*20) = 286.
        return (2 * (cellX + (_length - 1 - cellZ) * _widthX2));
    }

	private bool isBox(int npcId){
		// Only these config ids count as boxes; NPCs with any other id are skipped during the
		// rebuild.
		return npcId == 1001
			|| npcId == 1002
				|| npcId == 1003
				|| npcId == 2001
				|| npcId == 2002
				|| npcId == 2011
				|| npcId == 2012
				|| npcId == 2013
				|| npcId == 2014;
	}
}
