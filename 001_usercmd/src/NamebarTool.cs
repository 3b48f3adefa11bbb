/*
 * Shows a name tag parented to a player and turns it to face the main camera each frame.
 * CreateNameBar fetches the name bar prefab from the resource manager, ensures it carries this
 * component, sets text and colour and parents it at the player's origin. Awake finds its parts by
 * child path, so those children must exist.
 */
using UnityEngine;

public class NamebarTool : MonoBehaviour {

	public UILabel label;

    public static GameObject CreateNameBar(string name,Transform player,Color color)
    {
        GameObject nameBarObj = Singleton<GameResMgr>.Instance.GetUIPrefabByName(GamePanelResName.NameBar, false);
        var nameBarTool = nameBarObj.GetComponent<NamebarTool>();
        if (nameBarTool == null)
        {
            // Unity runs Awake at once when adding to an active object, so label is assigned
            // before the next line reads it.
            nameBarTool = nameBarObj.AddComponent<NamebarTool>();
        }
        nameBarTool.label.text = name;
        nameBarTool.label.color = color;
        nameBarObj.transform.parent = player;
        nameBarObj.transform.localPosition = Vector3.zero;
        return nameBarObj;
    }

    public void SetVolObjStatu(bool isSpeak)
    {
        if (_volObj.activeSelf == isSpeak)
        {
            return;
        }
        _volObj.SetActive(isSpeak);
    }

    public void SetHelpObjStatu(bool isShow)
    {
        _helpObj.SetActive(isShow);
        if (isShow && _playTween)
        {
            _playTween.resetOnPlay = true;
            _playTween.includeChildren = true;
            _playTween.Play(true);
        }
    }

    Transform _cameraTF;

	Transform _selfTF;
    GameObject _helpObj;
    GameObject _volObj;
    UIPlayTween _playTween;
    void Awake()
    {
        _selfTF = this.transform;
        label = _selfTF.Find("LabelName").GetComponent<UILabel>();
        _helpObj = _selfTF.Find("LabelName/Texture_Help").gameObject;
        _volObj = _selfTF.Find("GameObj_Vol").gameObject;
        _playTween = this.gameObject.GetComponent<UIPlayTween>();
    }

    void Start()
    {
    }

    void LateUpdate()
    {
        if (Camera.main == null)
        {
            return;
        }
        if (_cameraTF == null)
        {
            _cameraTF = Camera.main.transform;
        }
        if (_selfTF == null)
        {
            _selfTF = this.transform;
        }
        // Copying the camera rotation in LateUpdate, after movement, keeps the label parallel to
        // the screen.
        _selfTF.rotation = _cameraTF.rotation;
    }
}
