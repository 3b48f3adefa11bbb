/*
 * Scrolls a fixed pool of child transforms as an endless strip along one axis, recycling items
 * that leave the screen to the opposite end under new ids. Dragging on testMoveBox moves the
 * childs container through OnMove. RefrshList then moves items that crossed the screen bounds from
 * busy (the visible items, in id order) to the free pool, and fills gaps at the leading edge from
 * that pool, asking CheckedIsChange whether each new id is allowed. On release, OnPress chooses
 * inertia, a one-item step through GotoPos, or a snap back. LateUpdate plays these, and after each
 * snap reports the item nearest the center point through onRefreshCenter. Initdata must run before
 * any bounds check; SetStarCenter runs it and rebuilds both lists from scratch.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoopTableScreen:MonoBehaviour
{

    public UIWidget uiw;
    private MyTableNew tab;
    public Transform childs;
    /// <summary>
    /// Selects the axis used by every bounds check, distance and move; the other axis of any drag
    /// is dropped.
    /// </summary>
    public Movement CMovement=Movement.Horizontal;//滚动方向

    /// <summary>
    /// Lower and upper screen corners in world space, which every out/in test compares item corners
    /// against; set once in Initdata.
    /// </summary>
    private Vector3 worldCornersMin;   //可见面积的 最小区域  有y轴决定
    private Vector3 worldCornersMax;
    private Vector3 LocalCornersMin;   //可见面积的 最小区域  有y轴决定
    private Vector3 LocalCornersMax;
    bool isInitend=false;

	

    /// <summary>
    /// Pairs a child transform with the id it currently shows; the id changes by one each time the
    /// transform is recycled to an end.
    /// </summary>
    public class TransformNode
    {
        public Transform trans;
        public int mIndex;
        public int index{get{return mIndex;} set{mIndex=value;}}
    }

    /// <summary>
    /// The front of free is consumed when filling at the lower end and the back when filling at the
    /// upper end; items leaving past the lower edge are pushed to the front, items leaving past the
    /// upper edge to the back.
    /// </summary>
    private LinkedList<TransformNode> free = new LinkedList<TransformNode>();
    /// <summary>
    /// Visible transforms, ordered from the lower-bound end to the upper-bound end; the trimming
    /// routines never reduce it below one node.
    /// </summary>
    private LinkedList<TransformNode> busy = new LinkedList<TransformNode>();

    private List<TransformNode> allTrans = new List<TransformNode>();

	private bool isCanChange = true;


    /// <summary>
    /// Runs the initial layout with starid only when other code has not already called
    /// SetStarCenter, then hooks the test collider's drag and press to the scroll handlers.
    /// </summary>
    void Start()
    {
        if (!SetCenterendFinish)
        {
            SetStarCenter();
        }

        if (testMoveBox != null)
        {
			UIEventListener.Get(testMoveBox.gameObject).onDrag = TestMove;
            UIEventListener.Get(testMoveBox.gameObject).onPress=OnPress;
        }
    }

    
    
    /// <summary>
    /// True when the item's corner held in z,w lies below the lower bound on the scroll axis; used
    /// as the test for an item having left past the lower edge.
    /// </summary>
    private bool CheeckOutMin(Transform tt)
    {
        Vector4 corners = tab.GetWorldCorner(tt);
        Vector3 cc = new Vector3(corners.z, corners.w, 0);

        return CheckIsLess(cc, worldCornersMin);
    }

    /// <summary>
    /// True when the item's x,y corner is above the lower bound, meaning there is room before the
    /// first busy item and a new one is needed there.
    /// </summary>
    private bool CheeckAllInMin(Transform tt)
    {
        Vector4 corners = tab.GetWorldCorner(tt);
        Vector3 cc = new Vector3(corners.x, corners.y, 0);

        return CheckIsGreater(cc, worldCornersMin);
    }

    /// <summary>
    /// True when the x,y corner is beyond the upper bound; used as the test for an item having left
    /// past the upper edge.
    /// </summary>
    private bool CheeckOutMax(Transform tt)
    {
        Vector4 corners = tab.GetWorldCorner(tt);
        Vector3 cc = new Vector3(corners.x, corners.y, 0);

        return CheckIsGreater(cc, worldCornersMax);
    }

    /// <summary>
    /// True when the z,w corner is below the upper bound, meaning room remains after the last busy
    /// item.
    /// </summary>
    private bool CheeckAllInMax(Transform tt)
    {
        Vector4 corners = tab.GetWorldCorner(tt);
        Vector3 cc = new Vector3(corners.z, corners.w, 0);

        return CheckIsLess(cc, worldCornersMax);
    }

    /// <summary>
    /// Only the scroll axis is compared: horizontally, equality counts as less, but vertically it
    /// does not, so an item exactly on a vertical bound fails both tests.
    /// </summary>
    private bool CheckIsLess(Vector3 cc, Vector3 Corner)
    {
        if (CMovement==Movement.Horizontal&&cc.x <= Corner.x) return true;
        else
            if (CMovement == Movement.Vertical && cc.y < Corner.y)
                return true;
                

        return false;
    }

    /// <summary>
    /// Mirror of CheckIsLess, with the same inclusive horizontal and strict vertical comparison.
    /// </summary>
    private bool CheckIsGreater(Vector3 cc, Vector3 Corner)
    {
        if (CMovement == Movement.Horizontal && cc.x >= Corner.x) return true;
        else
            if (CMovement == Movement.Vertical && cc.y > Corner.y)
                return true;


        return false;
    }


    //初始化基本数据 设置可见区域的世界范围 和 上下约束的局部坐标  和 移动范围的世界范围  移动范围的局部坐标
    private void Initdata()
    {
        // The guard keeps the bounds and OldPos from being read again, so every later
        // SetStarCenter restores the first recorded position.
        if (isInitend) return;
        
        worldCornersMin =uiw.worldCorners[0];//左下角 坐标
        worldCornersMax = uiw.worldCorners[2];//右上角坐标

        LocalCornersMin = uiw.localCorners[0];//局部坐标的左下角
        LocalCornersMax = uiw.localCorners[2];//局部坐标的右上角

        // The widget-corner values read above are replaced here: the visible range becomes the
        // whole screen, converted to world space by the first camera found under the object named
        // UI Root.
        Camera ccamere = GameObject.Find("UI Root").GetComponentInChildren<Camera>();
        
        worldCornersMin = ccamere.ScreenToWorldPoint(Vector3.zero);
        worldCornersMax = ccamere.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        
        LocalCornersMin = uiw.cachedTransform.InverseTransformPoint(worldCornersMin);
        LocalCornersMax = uiw.cachedTransform.InverseTransformPoint(worldCornersMax);		

		

        OldPos = childs.position;
        tab = childs.GetComponent<MyTableNew>();

        // Items snap to tLocalCenter when it is assigned, otherwise to this object's position; the
        // point is stored in the widget's local space for GetToCenter.
        if (tLocalCenter)
        {
            worldCenter = tLocalCenter.position;
        }else 
        {
            worldCenter = this.transform.position;
        }

        localCenter = uiw.transform.InverseTransformPoint(worldCenter);

        isInitend = true;
    }

    /// <summary>
    /// Busy node nearest the center point, found by RefreshCenter; GotoPos and OnPress step ids
    /// relative to its index.
    /// </summary>
    private LinkedListNode<TransformNode> bbnCenter;//cc 距离中线最近的transform

    /// <summary>
    /// Receives a proposed id and the transform that would show it; returning false vetoes the id
    /// and stops recycling at that end.
    /// </summary>
    public delegate bool OnRefreshBusys(int newId, Transform tt);
    public OnRefreshBusys onRefreshBusys;

	public delegate void OnRefreshCenter(Transform cc, int id);
	public OnRefreshCenter onRefreshCenter;
	
	/// <summary>
	/// Set by RefreshCenter when the nearest node changed; LateUpdate reads it to decide whether a
	/// new center is reported after a snap.
	/// </summary>
	bool haveNewItem=false;

	public List<EventDelegate> onMove = new List<EventDelegate>();

    /// <summary>
    /// When set to true from outside, inertia ends on the next frame and the flag is reset to false
    /// before the snap.
    /// </summary>
    public bool GuanxinFinished = false;
    /// <summary>
    /// These are compared with the absolute last drag delta on release: above OpenGuanXinSpeed
    /// starts inertia, above OpenGoNextSpeed steps one item, and anything slower snaps back.
    /// </summary>
    public float OpenGuanXinSpeed = 40;
    public float OpenGoNextSpeed = 6;

    public BoxCollider testMoveBox;

    /// <summary>
    /// When false, OnMove refuses movement with a negative accumulated offset (CanAddMove) or a
    /// positive one (CanDelMove).
    /// </summary>
    public bool CanAddMove = true;
    public bool CanDelMove = true;

    /// <summary>
    /// Scans busy linearly for the smallest distance to the center point on the scroll axis, and a
    /// tie keeps the earlier node; for example, distances 120, 15 and 90 select the second node.
    /// </summary>
    private void RefreshCenter()
    {
        LinkedListNode<TransformNode> nnt = busy.First;
        LinkedListNode<TransformNode> nnmint=busy.First;
        //cc
        float dd = float.MaxValue;
        while(nnt!=null)
        {           
            Vector2 gg = GetToCenter(nnt.Value.trans);
            float curdd = float.MaxValue;
            if (CMovement == Movement.Horizontal)
            {
                curdd = Mathf.Abs(gg.x);
            }else
            {
                curdd = Mathf.Abs(gg.y);
            }
            if (curdd < dd)
            {                
                nnmint = nnt;
                dd = curdd;
            }
            nnt = nnt.Next;
        } 
        
        // haveNewItem is overwritten on every call, so a change is only remembered until the next
        // RefreshCenter.
        if (nnmint != bbnCenter)
        {
            bbnCenter = nnmint;
            haveNewItem = true;
        }
        else
        {
            haveNewItem = false;
        }  
    }

    /// <summary>
    /// Returns the center point minus the item's center, so adding the result to the container
    /// position brings that item onto the center; for example, a center at 0 and an item at 130
    /// give -130.
    /// </summary>
    private Vector3 GetToCenter(Transform tt)
    {
        Vector3 gg = tab.GetParentLocalCenter(tt,true);
        
        gg = localCenter - gg;

        return gg;
    }

    //刷新 将超出屏幕的那一端的 元素扔到池子里
    private void RefrshCheeckOutMax()
    {
        // Walks back from the last busy node and pools each item past the upper bound onto the
        // back of free, stopping at the first item still in range or when one node is left.
        LinkedListNode<TransformNode> nnt = busy.Last;
        while (nnt != null)
        {
            Transform tt = nnt.Value.trans;
            
            if (!CheeckOutMax(tt))//是否超出最大边界
            {                
                break;
            }
            if (busy.Count <= 1)
                break;

            free.AddLast(nnt.Value);            
            // Previous is read before RemoveLast detaches the node.
            nnt = nnt.Previous;
            busy.RemoveLast();
        }
    }

    //刷新 如果新的可视连已经进入边界了 那么就将新的一端的 元素放到池子里    
    private void RefrshCheeckAllInMin()
    {
        // While the first busy item leaves a gap at the lower bound, a pooled transform gets the
        // id one lower, is placed before that item and becomes the new first node.
        LinkedListNode<TransformNode> nnt = busy.First;
        while (nnt != null)
        {
            TransformNode tt = nnt.Value;         
            
            if (!CheeckAllInMin(tt.trans))
            {                
                break;
            }

            // When the pool is empty, GetFreeFirst first reclaims items past the upper bound; null
            // means nothing could be reclaimed.
            TransformNode ss = GetFreeFirst();
            if (ss == null)
                break;
            // On a vetoed id, the front pooled transform is rotated to the back of free, parked at
            // y 10000, and filling stops; for example, a first id of 0 asks for -1 and is refused.
            if (CheckedIsChange(tt.index - 1, ss.trans) == false)
            {
                nnt = free.First;
                if (nnt != null)
                {
                    free.RemoveFirst();
                    free.AddLast(nnt);

                    nnt.Value.trans.position = new Vector3(0, 10000, 0);			//关掉
                }
                
                break;
            }
            ss.index = tt.index - 1;
            tab.AddNode(ss.trans,false,tt.trans);

            busy.AddFirst(ss);
            free.RemoveFirst();

            // After AddFirst, Previous is the node just added, so the loop checks whether it still
            // leaves a gap.
            nnt = nnt.Previous;
        }
    }

    //刷新 将超出屏幕的那一端的 元素扔到池子里
    private void RefrshCheeckOutMin()
    {
        // Mirror of RefrshCheeckOutMax from the front: items past the lower bound go to the front
        // of free, keeping at least one busy node.
        LinkedListNode<TransformNode> nnt = busy.First;
        while (nnt != null)
        {
            Transform tt = nnt.Value.trans;

            if (!CheeckOutMin(tt))//是否超出最小边界
            {                
                break;
            }
            if (busy.Count <= 1)
                break;

            free.AddFirst(nnt.Value);
            nnt = nnt.Next;
            busy.RemoveFirst();
        }
    }
    //刷新 如果新的可视连已经进入边界了 那么就将新的一端的  元素放到池子里
    private void RefrshCheeckAllInMax()
    {
        // Mirror of RefrshCheeckAllInMin at the upper end: the back pooled transform gets the id
        // one higher and joins busy at the end, and a veto rotates it to the front of free and
        // parks it.
        LinkedListNode<TransformNode> nnt = busy.Last;
        while (nnt != null)
        {
            TransformNode tt = nnt.Value;

            if (!CheeckAllInMax(tt.trans))
            {            
                break;
            }

            TransformNode ss = GetFreeLast();
            if (ss == null)
                break;
            if (CheckedIsChange(tt.index + 1, ss.trans) == false)
            {
                nnt = free.Last;
                if (nnt != null)
                {
                    free.RemoveLast();
                    free.AddFirst(nnt);

                    nnt.Value.trans.position = new Vector3(0, 10000, 0);			//关掉
                }                
                break;
            }
            ss.index = tt.index + 1;
            tab.AddNode(ss.trans,true,tt.trans);

            busy.AddLast(ss);
            free.RemoveLast();            

            nnt = nnt.Next;
        }
    }

    //从池子中拖一个尾
    private TransformNode GetFreeLast()
    {
        // An empty pool is refilled by reclaiming items past the lower edge, the end opposite the
        // one being filled.
        if (free.Last == null)//刷新池子
        {            
            RefrshCheeckOutMin();
        }
        if (free.Last == null)
            return null;

        return free.Last.Value;
    }

    /// <summary>
    /// Same as GetFreeLast, but reclaims items past the upper edge.
    /// </summary>
    private TransformNode GetFreeFirst()
    {
        if (free.First == null)//刷新池子
        {            
            RefrshCheeckOutMax();
        }
        if (free.First == null)
            return null;

        return free.First.Value;
    }
    
    //刷新整个链表的进入 退出状态
    private void RefrshList(Vector2 dir)
    {
        // Positive motion along the axis trims the upper end and fills the lower end, negative
        // motion does the reverse, and moves within 0.001 either way do nothing.
        if (CMovement==Movement.Horizontal)
        {
            if (dir.x > 0.001)
            {
                RefrshCheeckOutMax();
                RefrshCheeckAllInMin();                
            }
            else
                if (dir.x < -0.001)
                {
                    RefrshCheeckOutMin();
                    RefrshCheeckAllInMax();                    
                }
        }
        else
        {
            if (dir.y > 0.001)
            {
                RefrshCheeckOutMax();
                RefrshCheeckAllInMin();                                                
            }
            else
                if (dir.y < -0.001)
                {
                    RefrshCheeckOutMin();
                    RefrshCheeckAllInMax();                    
                }
        }              
    }
	
	//当数值改变的时候调用该方法
	private bool CheckedIsChange(int newId,Transform tt)		//检查是否可以改变
	{
		// The callback is asked first; ids outside 0 through 30 are then refused regardless.
		// isCanChange keeps the last answer, and a refusal ends inertia in LateUpdate.
		if(onRefreshBusys!=null && onRefreshBusys(newId,tt)==false)
		{
			isCanChange=false;
			return false;
		}

        if (newId < 0 || newId > 30)
		{
			isCanChange=false;
			return false;
		}

        // An accepted id becomes the transform's name.
        tt.name = newId.ToString();
		isCanChange=true;
		return true;
	}

    public void TestMove(GameObject go,Vector2 delta)				//拖动
    {				
        DragMove(delta);
    }

    Vector3 curVv = Vector3.zero;

    /// <summary>
    /// Ignored while inertia or a snap is playing. gx keeps the latest delta on the axis, which
    /// OnPress reads as release speed, and allOffest keeps the total since the press, which decides
    /// blocking in OnMove.
    /// </summary>
    public void DragMove(Vector2 dir)
    {
        if (pstate != playState.Nothing)
            return;

        if (CMovement == Movement.Horizontal)
        {
            gx = dir.x;           
            curVv=new Vector3( dir.x,0,0);
        }
        else
        {
            gx = dir.y;
            curVv = new Vector3(0, dir.y, 0);
        }
        allOffest += gx;
        OnMove(curVv,allOffest);
    }

    float allOffest=0;

    public delegate void StopMovingFun(bool isAdd);

    public StopMovingFun onStopMovingFun;

    /// <summary>
    /// A press resets both offsets; a release chooses the next action from gx, the last drag delta.
    /// </summary>
    public void OnPress(GameObject obj, bool isPress)				//单击
    {
        if (pstate != playState.Nothing)
            return;

        if (!isPress)
        {
            // gg keeps the sign and gx becomes the speed; for example, a last delta of -10 with
            // the defaults is over 6 but not over 40, so if CanAddMove allows it the list steps to
            // the center id plus one.
            float gg = gx;
            gx = Mathf.Abs(gx);
            if (gx > OpenGuanXinSpeed)
            {
                isCanChange = true;
                pstate = playState.IsGXin;

                // gx_1 normalises the decay so the first inertia frame has a ratio of exactly 1.
                gx_1 = 1 / gx;
            }
            else if (gx > OpenGoNextSpeed && gg > 0.0001f && CanDelMove)
            {
                RefreshCenter();
                haveNewItem = false;
                GotoPos(bbnCenter.Value.index - 1);
            }
            else if (gx > OpenGoNextSpeed && gg < -0.0001f && CanAddMove)
            {
                RefreshCenter();
                haveNewItem = false;
                GotoPos(bbnCenter.Value.index + 1);
            }
            else
            {
                SetHuiGun();
            }
        }
        else
        {
            allOffest = 0;
            gx = 0;
        }
    }

   

    //移动list内元素
    private void OnMove(Vector3 vv3,float v=0)
    {
        //最小如果==0 则不让用户再往下拉
        //总大小拉到最大的时候 不让鼠标动了
        if (v > 0.0001f && CanDelMove==false)
        {
            // A blocked move leaves the container still and zeroes gx; the callback gets false
            // when the positive direction is blocked and true for the negative one.
            if (onStopMovingFun != null)
            {
                onStopMovingFun(false);
            }
            gx = 0;
            return;
        }
        if (v < -0.0001f && CanAddMove==false)
        {
            if (onStopMovingFun != null)
            {
                onStopMovingFun(true);
            }
            gx = 0;
            return;
        }

        // Callers that pass no offset, such as the snap and InitCenter, are never blocked. The
        // recycling that follows keeps busy matching the new position.
        childs.localPosition += vv3;
        RefrshList(vv3);       
    }
    
    playState _pstate;
    playState pstate
    {
        get
        {
            return _pstate;
        }
        set
        {
            _pstate = value;            
        }
    }

    //划至中心
    private void SetHuiGun()
    {
        // Picks the nearest item and sets up an interpolation that LateUpdate plays, from the
        // current container position to the one that centers that item on the scroll axis.
        RefreshCenter();
        Transform vv = bbnCenter.Value.trans;
        Vector3 gg = GetToCenter(vv);
        if (CMovement == Movement.Horizontal)
        {
            gg = new Vector3(gg.x, 0, 0);
        }
        else
        {
            gg = new Vector3(0, gg.y, 0);
        }
        ToCenter = childs.localPosition + gg;
        FromCenter = childs.localPosition;

        tt = 0;
        _timeAtLastFrame = Time.realtimeSinceStartup;
        
        pstate = playState.IsHuiGun;
    }

    //划至指定偏移
    private void SetMoveTo(Vector3 mvv)
    {        
        // Same interpolation as the snap, but by an arbitrary offset; GotoPos uses it.
        ToCenter = childs.localPosition + mvv;
        FromCenter = childs.localPosition;

        tt = 0;
        _timeAtLastFrame = Time.realtimeSinceStartup;

        pstate = playState.IsHuiGun;
    }

    /// <summary>
    /// Inertia continues while the squared ratio of current speed to release speed exceeds this
    /// value.
    /// </summary>
    public float minvv = 0.2f;

    public float del = 0.8f;//阻止因子  惯性移动减速用
    float gx_1 = 1f;
    float gx = 0;

    /// <summary>
    /// Container position before any scrolling, captured once and restored by SetStarCenter.
    /// </summary>
    Vector3 OldPos = Vector3.zero;    


    Vector3 ToCenter=Vector3.zero;
    Vector3 FromCenter=Vector3.zero;
    
    /// <summary>
    /// Snap progress, rising from 0 to 1.
    /// </summary>
    float tt;
	
    void LateUpdate()
    {		
        if (pstate == playState.IsGXin)
        {
            // Each inertia frame moves by the last drag vector scaled by (gx/release speed)^2,
            // then gx decays by del. With a release of 50 and the defaults, the scales are 1,
            // 0.64, 0.41 and 0.26; then 0.17 falls below 0.2 and the snap begins.
            float vv = gx * gx_1;
            float kk = vv * vv;
            if (GuanxinFinished == false && isCanChange && kk > minvv)
            {
                gx *= del;               
                // Passing the signed last drag delta as the offset keeps the CanAddMove and
                // CanDelMove blocking in force during inertia.
                OnMove(curVv*kk, curVv.x + curVv.y);
            }
            else
            {
                GuanxinFinished = false;	
                
                SetHuiGun();
            }
        }else
            if (pstate == playState.IsHuiGun)
            {
                // Uses real time, so the snap advances even when Time.timeScale is zero; tt rises
                // by four per second, so a snap lasts 0.25 s.
                _deltaTime = Time.realtimeSinceStartup - _timeAtLastFrame;
                _timeAtLastFrame = Time.realtimeSinceStartup;

                tt += _deltaTime * 4;
                if (tt < 1)
                {
                    // Moves by the difference to the interpolated point through OnMove so that
                    // recycling follows; for example, at tt 0.4 the container is 40 percent of the
                    // way to ToCenter.
                    Vector3 tff = tt * ToCenter + (1 - tt) * FromCenter;					
					
                    Vector2 fff = tff - childs.localPosition;
                    OnMove(fff);
                }
                else
                {
                    // The final exact placement bypasses OnMove, so no recycling runs for this
                    // last step.
                    childs.localPosition = ToCenter;
					
                    pstate = playState.Nothing;

					// A new center already found by the snap's own RefreshCenter is kept;
					// otherwise the center is checked again after the move.
					if (!haveNewItem)
					{
						RefreshCenter ();
					}
					
					if(haveNewItem)
					{
						if(onRefreshCenter!=null)
						{
                            onRefreshCenter(bbnCenter.Value.trans, bbnCenter.Value.index);
						}

                        bbnCenter.Value.trans.name = bbnCenter.Value.index.ToString();
						
						haveNewItem=false;	
					}

                    // Only one queued goto starts per finished snap; any others wait for the
                    // following snaps.
                    if (WaitExcuseGoto.Count > 0)
                    {
                        GotoPos(WaitExcuseGoto.Dequeue());

                    }
                }
            }
    }

    //初始化时 设置中心点
    private void InitCenter()
    {
        // Moves the container so the nearest busy item sits on the center point, and clears
        // haveNewItem so this first placement is not reported as a change.
        RefreshCenter();
        haveNewItem = false;
		
        Vector2 fff = GetToCenter(bbnCenter.Value.trans);
        OnMove(fff);
    }

    /// <summary>
    /// Id placed at the center by the parameterless SetStarCenter, which Start also uses.
    /// </summary>
    public int starid = 0;

    [ContextMenu("Execute")]
    public void SetStarCenter()
    {
        SetStarCenter(starid);
    }

    bool SetCenterendFinish = false;

    public void SetStarCenter(int ii)
    {
        // Marks the layout as done so Start does not repeat it, then rebuilds both lists from the
        // children at the recorded starting position.
        SetCenterendFinish = true;
        Initdata();

        //1.清理数据 重新构建
        childs.position = OldPos;
        tab.Reposition();

        free.Clear();
        busy.Clear();
        LinkedList<TransformNode> short_nn = new LinkedList<TransformNode>();

        int FC = childs.childCount;

        for (int i = 0; i < FC; i++)
        {
            Transform tt = (Transform)childs.GetChild(i);
            TransformNode ss = new TransformNode();
            ss.trans = tt;
            ss.index = i;
            allTrans.Add(ss);

            // Children past the lower edge are pushed to the front of free, so later ones come
            // first; children past the upper edge are appended afterwards in reverse, so the back
            // of free ends with the nearest of them.
            if (CheeckOutMin(tt))
            {
                free.AddFirst(ss);
                continue;
            }
            if (CheeckOutMax(tt))
            {
                short_nn.AddLast(ss);
                continue;
            }

            busy.AddLast(ss);
        }

        LinkedListNode<TransformNode> cc = short_nn.Last;
        while (cc != null)
        {
            free.AddLast(cc.Value);
            cc = cc.Previous;
            short_nn.RemoveLast();
        }

        //2.初始化中心线点
        InitCenter();

        //3.按起始id 重新编号
        int nn = ii - bbnCenter.Value.index;

        // Next or Previous is read before removal, so the walk continues past a refused node that
        // is taken off that end.
        if (nn < 0)
        {
            LinkedListNode<TransformNode> cn = busy.First;
            while (cn != null)
            {
                TransformNode vv = cn.Value;
                vv.index += nn;
                cn = cn.Next;

                if (CheckedIsChange(vv.index, vv.trans) == false)
                {
                    free.AddLast(vv);
                    tab.AddNode(vv.trans,true,busy.Last.Value.trans);

                    busy.RemoveFirst();
                    
                }
            }
        }else
        if (nn > 0)
        {
            LinkedListNode<TransformNode> cn = busy.Last;
            while (cn != null)
            {
                TransformNode vv = cn.Value;
                vv.index += nn;
                cn = cn.Previous;

                if (CheckedIsChange(vv.index, vv.trans) == false)
                {
                    free.AddFirst(vv);
                    tab.AddNode(vv.trans,false,busy.First.Value.trans);
                    busy.RemoveLast();
                }
            }
        }

        // A final pass renames busy transforms to their ids and stops at the first refusal.
        LinkedListNode<TransformNode> co = busy.First;
        while (co != null)
        {
            if (CheckedIsChange(co.Value.index, co.Value.trans) == false)
            {
                break;
            }
            co = co.Next;
        }
		
		// Reports the starting center the same way a finished snap does.
		if(onRefreshCenter!=null)
		{
            onRefreshCenter(bbnCenter.Value.trans, bbnCenter.Value.index);
		}

        bbnCenter.Value.trans.name = bbnCenter.Value.index.ToString();
    }

    /// <summary>
    /// Target id for the parameterless GotoPos.
    /// </summary>
    public int Goid = 0;

    [ContextMenu("Goto")]
    public void GotoPos()//执行该方法 会让列表转到 ID 为 Goid 的位置  item
    {
        GotoPos(Goid);
    }

    /// <summary>
    /// Goto requests made during a snap wait here.
    /// </summary>
    Queue<int> WaitExcuseGoto = new Queue<int>();
    public void GotoPos(int ii)
    {
        if (pstate == playState.IsHuiGun)
        {
            WaitExcuseGoto.Enqueue(ii);
            return;
        }
        // nn is the number of items to move. Each step adds the offset of the neighbour next to
        // the center, which stays the same node, so a neighbour 100 units off with nn 3 moves the
        // container by 300.
        int nn = ii - bbnCenter.Value.index;        
        
        Vector3 mvv = Vector3.zero;
        while (nn > 0)
        {
            nn--;
            TransformNode vv;
            if (bbnCenter.Next != null)
            {
                vv = bbnCenter.Next.Value;                
            }else
            {
                // With no busy neighbour, a pooled transform is placed beside the center instead;
                // it gets no new id and is not added to busy, and an empty pool ends the stepping.
                vv=GetFreeLast();
                if (vv == null)
                    break;
                tab.AddNode(vv.trans, true, bbnCenter.Value.trans);
            }            

            mvv += GetToCenter(vv.trans);
        }
        while (nn < 0)
        {
            nn++;
            TransformNode vv;
            if (bbnCenter.Previous != null)
            {      
                vv = bbnCenter.Previous.Value;
            }else
            {
                vv = GetFreeFirst();
                if (vv == null)
                    break;
                tab.AddNode(vv.trans, false, bbnCenter.Value.trans);
            }

            

            mvv += GetToCenter(vv.trans);
        }

        // Outside a snap the move starts at once, replacing any running inertia.
        if (CMovement == Movement.Horizontal)
        {
            mvv = new Vector3(mvv.x, 0, 0);
        }
        else
        {
            mvv = new Vector3(0, mvv.y, 0);
        }

        SetMoveTo(mvv);        
    }

    
    public Transform tLocalCenter;
    Vector3 worldCenter;
    Vector3 localCenter;

    /// <summary>
    /// Real-time timestamp of the previous snap frame.
    /// </summary>
    float _timeAtLastFrame;
    float _deltaTime;

    /// <summary>
    /// Nothing allows drags and presses; IsGXin plays inertia; IsHuiGun plays a snap or goto
    /// interpolation.
    /// </summary>
    private enum playState
    {
        Nothing, IsGXin, IsHuiGun,
    }

    public List<EventDelegate> onHuiGunEnd = new List<EventDelegate>();
}
