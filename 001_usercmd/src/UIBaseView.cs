    /*
     * Base for sub-views bound to an existing object: SetDisplayObject points a reused OPLogicBase
     * at the object and runs InitView, Show adds events, refreshes and activates, and Hide removes
     * events and deactivates. Dispose removes events, drops the lookup helper and destroys the
     * object immediately after detaching it from its parent.
     */
    using System;
    using UnityEngine;

    /// <summary>
    /// UI基类
    /// </summary>
    public class UIBaseView : IDisplayOjbect, IDisposable
    {
        /// <summary>
        /// NGUI组件基类
        /// </summary>
        protected OPLogicBase _opLogicBase;

        /// <summary>
        /// View类的默认构造函数
        /// </summary>
        public UIBaseView()
        { }

        /// <summary>
        /// Both arguments are ignored; nothing is loaded.
        /// </summary>
        public UIBaseView(string resPath, UILayer layer)
        { }

        /// <summary>
        /// 显示对象
        /// </summary>
        public GameObject DisplayObject
        {
            get;
            set;
        }

        /// <summary>
        /// 设置界面的显示对象
        /// </summary>
        /// <param name="displayObj">要显示的对象</param>
        public virtual void SetDisplayObject(GameObject displayObj)
        {
            // The OPLogicBase is created once and retargeted on later calls; InitView runs on each
            // call, so binding twice repeats all lookups and click bindings.
            if (_opLogicBase == null)
            {
                _opLogicBase = new OPLogicBase();
            }
            _opLogicBase.m_gameObj = displayObj;
            DisplayObject = displayObj;
            InitView();
        }

        /// <summary>
        /// 初始化界面,子类重写
        /// </summary>
        protected virtual void InitView()
        { }

        /// <summary>
        /// 显示时调用，用来更新界面信息,子类重写
        /// </summary>
        public virtual void Refresh()
        { }

        /// <summary>
        /// 显示该对象。
        /// </summary>
        public virtual void Show(object arg = null)
        {
            // Order is events, then Refresh, then activation; overrides that do not call base.Show
            // skip all three.
            AddEvent();
            Refresh();
            if (DisplayObject != null)
            {
                DisplayObject.SetActive(true);
            }
        }

        /// <summary>
        /// 关闭对象,子类重写
        /// </summary>
        public virtual void Hide(object arg = null)
        {
            RemoveEvent();
            if (DisplayObject != null)
            {
                DisplayObject.SetActive(false);
            }
        }

        /// <summary>
        /// 添加事件
        /// </summary>
        protected virtual void AddEvent()
        { }

        /// <summary>
        /// 移除事件
        /// </summary>
        protected virtual void RemoveEvent()
        { }


        /// <summary>
        /// 释放资源
        /// </summary>
        public virtual void Dispose()
        {
            RemoveEvent();
            if (_opLogicBase != null)
            {
                _opLogicBase.m_gameObj = null;
                _opLogicBase = null;
            }
            if (DisplayObject != null)
            {
                // Detaching first takes the object out of its parent's children before
                // DestroyImmediate removes it.
                DisplayObject.transform.parent = null;
                GameObject.DestroyImmediate(DisplayObject);
                DisplayObject = null;
            }
        }
    }
