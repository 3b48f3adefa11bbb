using UnityEngine;
/// <summary>
/// UIOpr子项的基类,不带委托机制
/// </summary>
public class ItemBase
{
    //子项上的prefab对象
    protected internal GameObject _obj;
    //上面等价于(非prefab实例化的时候)　_obj = (GameObject)transform.gameObject;
    protected internal Transform _trans;

    protected OPLogicBase _OPLogicBase;

    /// <summary>
    /// 设置对象
    /// </summary>
    /// <param name="obj"></param>
    public virtual void setObj(GameObject obj)
    {
        _obj = obj;
        _trans = obj.transform;
    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public virtual void Refresh()
    {

    }

    /// <summary>
    /// 更新界面，不带数据(子项不需要实现数据)
    /// </summary>
    public virtual void Update()
    {

    }

    public virtual void Destroy()
    {

    }

}
