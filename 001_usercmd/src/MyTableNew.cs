/*
 * Lays out a UI object's direct children in rows and can scroll the whole table by whole rows.
 * Each child is measured from the enabled NGUI widgets beneath it. Reposition gathers the
 * children, optionally sorts them, and RepositionVariableSize places them left to right with
 * columns items per row. That pass stacks rows down or up, records each row's width and start
 * height, and caches each child's bounds. ResetStarRow and CheckIsNextRow read those row heights,
 * so a layout pass must run first; AddNode and ChangeNode separately move a node of childList
 * beside a neighbour using the cached bounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("MySprite/Interaction/TableNew")]
public class MyTableNew : MonoBehaviour
{

    public enum Direction
    {
        Down,
        Up,
        Centre,
    }

    public enum VDirection
    {
        Left,
        Centre,
        Right,
    }

    public enum SortEnum
    {
        None,
        sortByName,
        SortByIndex,
    }

    /// <summary>
    /// Chooses how rows stack and how children line up within a row: Down puts each child's top on
    /// the row line and stacks rows downward, Up puts bottoms on the line and stacks upward, Centre
    /// centres children on the line and stacks upward like Up.
    /// </summary>
    public Direction direction;

    /// <summary>
    /// Horizontal alignment applied after layout: Left leaves rows starting at beginOffest.x,
    /// Centre shifts each row left by half its width, Right by its full width.
    /// </summary>
    public VDirection vdirection;
    /// <summary>
    /// Children per row; a value of 0 is rewritten to 1 by the layout pass.
    /// </summary>
    public int columns;

    /// <summary>
    /// x is the gap between neighbours in a row (AddNode uses it too), y the gap between rows.
    /// </summary>
    public Vector2 padding = Vector2.zero;

    private Vector3 oldPosetion;

    public SortEnum stEnum;

    /// <summary>
    /// Transforms placed by the next layout pass, in order; Reposition and Reposition2 refill it
    /// and RepositionByList replaces it.
    /// </summary>
    List<Transform> children = new List<Transform>();

    public delegate void OnReptFinish();

    public delegate void TableChange();
    //表格重排后的回调
    public TableChange TableChangeFun;

    //为true时只计算子物体自身的UIWidget，不查找更深层的子物体
    public bool IsNotUseChild = false;

    MyTableNew.OnReptFinish finish;

    /// <summary>
    /// Ordered list used only by ChangeNode; ChildList hands out this same object so callers can
    /// fill it.
    /// </summary>
    LinkedList<Transform> childList = new LinkedList<Transform>();
    //记录子节点自身的长宽数据
    Dictionary<Transform, Vector4> childSelfCorners = new Dictionary<Transform, Vector4>();
    //记录子节点本地父节点下的坐标数据，左下右上
    Dictionary<Transform, Vector4> ParentLocalCorners = new Dictionary<Transform, Vector4>();

    /// <summary>
    /// Row the table scrolls to at the end of Reposition and Reposition2; the CurRow setter keeps
    /// it equal to curRow.
    /// </summary>
    public int StarRow = 0;

    /// <summary>
    /// Row currently sitting at the table's original position; ResetStarRow moves the table by the
    /// height difference between this row and the target.
    /// </summary>
    private int curRow = 0;

    /// <summary>
    /// Index of the last entry in RowHight, set by each layout pass; ResetStarRow clamps to it and
    /// CheckIsNextRow wraps at it.
    /// </summary>
    private int maxRow = 0;

    /// <summary>
    /// Depth limit handed to GetMaxSize during layout, so widgets deeper than this below a child
    /// are ignored.
    /// </summary>
    public int FindNum = 10;

    /// <summary>
    /// Width of each row without its trailing padding, indexed by row.
    /// </summary>
    List<float> RowWidth = new List<float>();

    /// <summary>
    /// Row start heights: entry 0 is beginOffest.y and each finished row appends the next row's y.
    /// </summary>
    List<float> RowHight = new List<float>();

    Vector2 retSize = Vector2.zero;

    /// <summary>
    /// 开始偏移位置
    /// </summary>
    public Vector2 beginOffest = Vector2.zero;

    void Start()
    {

    }

    void Awake()
    {
        // 保存初始位置
        oldPosetion = transform.localPosition;
    }

    public void ResetPosition()
    {
        // Only the table and curRow are reset; StarRow stays, so the next Reposition scrolls back
        // to it unless it is 0.
        transform.localPosition = oldPosetion;
        curRow = 0;
    }

    public List<Transform> Childrens
    {
        get
        {
            // Returns the live list, so caller changes affect the next layout pass, and Reposition
            // refills it.
            return children;
        }
    }


    IEnumerator DeyToReposition(float tt)
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 postpones the layout.
        yield return new WaitForSeconds(tt);
        Reposition();
    }

    /// <summary>
    ///  延时重排
    /// </summary>
    /// <param name="tt"></param>
    public void deyReposition(float tt = 0.2f)
    {
        // Each call starts its own coroutine, so several calls within the delay each lay the table
        // out once.
        StartCoroutine(DeyToReposition(tt));
    }


    [ContextMenu("Execute")]
    public void Reposition()
    {
        // Order matters: gather, then sort, then lay out, which rebuilds RowHight and maxRow
        // before ResetStarRow reads them; if curRow already equals StarRow the table is not moved.
        InitChildrens(false);
        switch (stEnum)
        {
            case SortEnum.None:
                break;
            case SortEnum.sortByName:
                RepositionByName();
                break;
            case SortEnum.SortByIndex:
                RepositionByIndex();
                break;
            default:
                break;
        }
        RepositionVariableSize();
        ResetStarRow(StarRow);
    }

    /// <summary>
    /// 重排，包含非活动的子物体
    /// </summary>
    public void Reposition2()
    {
        // Same sequence as Reposition, but inactive children also get a slot.
        InitChildrens(true);
        switch (stEnum)
        {
            case SortEnum.None:
                break;
            case SortEnum.sortByName:
                RepositionByName();
                break;
            case SortEnum.SortByIndex:
                RepositionByIndex();
                break;
            default:
                break;
        }
        RepositionVariableSize();
        ResetStarRow(StarRow);
    }

    public void RepositionByName()
    {
        children.Sort(SortByName);
    }

    public void RepositionByIndex()
    {
        children.Sort(SortByIndex2);
    }

    /// <summary>
    /// 按名称排序，名称相同时按层级顺序
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    static public int SortByName(Transform a, Transform b)
    {
        // Only exact name ties fall through to the sibling index, so two children with the same
        // name at indices 3 and 1 sort as 1 then 3.
        int p = string.Compare(a.name, b.name);
        if (p == 0)
        {
            if (a.GetSiblingIndex() > b.GetSiblingIndex())
                return 1;
            if (a.GetSiblingIndex() < b.GetSiblingIndex())
                return -1;
            return 0;
        }
        else
            return p;
    }

    static public int SortByIndex2(Transform a, Transform b)
    {
        return -1;
    }

    //收集子物体，includeInactive为false时跳过非活动的
    private void InitChildrens(bool includeInactive)
    {
        Transform trans = transform;
        // Clearing empties any list handed in through RepositionByList too, since it is the same
        // object.
        children.Clear();

        for (int i = 0; i < trans.childCount; i++)
        {
            Transform item = trans.GetChild(i);
            // 空物体
            if (!item) 
                continue;
            // 激活的物体
            if (includeInactive || NGUITools.GetActive(item.gameObject))
                children.Add(item);
        }
    }

    /// <summary>
    /// 根据外部列表重新赋值
    /// </summary>
    /// <param name="childs"></param>

    public void RepositionByList(List<Transform> childs)
    {
        // Keeps the caller's list object itself rather than a copy and skips sorting and
        // ResetStarRow.
        children = childs;
        RepositionVariableSize();
    }

    /// <summary>
    /// 计算trans及其子物体的UIWidget在trans0下的边界
    /// </summary>
    /// <param name="trans0"></param>
    /// <param name="trans"></param>
    /// <param name="vMin"></param>
    /// <param name="vMax"></param>
    /// <param name="find"></param>
    /// <param name="notFindChild"></param>
    /// <param name="NNum"></param>
    public static void RelativeWidget(Transform trans0, Transform trans, ref Vector3 vMin, ref Vector3 vMax, ref bool find, bool notFindChild = false, int NNum = 10)
    {
        // Checks activeSelf, so an inactive object and its whole subtree add nothing.
        if (trans.gameObject.activeSelf)
        {
            UIWidget widget = trans.GetComponent<UIWidget>();
            // Each world corner is moved into trans0's local space before widening the box, giving
            // an axis-aligned box in trans0's frame.
            if (widget != null && widget.enabled)
            {
                // 取得四个矩角的世界坐标
                Vector3[] corners = widget.worldCorners;

                // 遍历每个矩角，与最值比较，KeepMaxValue
                for (int j = 0; j < 4; ++j)
                {
                    Vector3 v = corners[j];
                    v = trans0.InverseTransformPoint(v);
                    if (v.x > vMax.x) vMax.x = v.x;
                    if (v.y > vMax.y) vMax.y = v.y;
                    if (v.z > vMax.z) vMax.z = v.z;
                    if (v.x < vMin.x) vMin.x = v.x;
                    if (v.y < vMin.y) vMin.y = v.y;
                    if (v.z < vMin.z) vMin.z = v.z;
                }
                find = true;
            }
            // With notFindChild only this object's own widget counts.
            if (notFindChild)
                return;
            // NNum counts remaining levels: starting at 10, the root and ten levels below it are
            // read, and an object reached with 0 adds its own widget but neither its panel nor its
            // children.
            if (NNum < 1)
                return;

            UIPanel panel = trans.GetComponent<UIPanel>();
            // A soft-clipping panel adds its clip area instead of its contents and recursion stops
            // there, so content beyond the clip does not widen the bounds.
            if (panel != null && panel.clipping == UIDrawCall.Clipping.SoftClip)
            {
                Vector3[] corners = panel.worldCorners;

                // 遍历每个矩角，与最值比较，KeepMaxValue
                for (int j = 0; j < 4; ++j)
                {
                    Vector3 v = corners[j];
                    v = trans0.InverseTransformPoint(v);
                    if (v.x > vMax.x) vMax.x = v.x;
                    if (v.y > vMax.y) vMax.y = v.y;
                    if (v.z > vMax.z) vMax.z = v.z;
                    if (v.x < vMin.x) vMin.x = v.x;
                    if (v.y < vMin.y) vMin.y = v.y;
                    if (v.z < vMin.z) vMin.z = v.z;
                }
                find = true;
                return;
            }
            NNum--;
            for (int i = 0, imax = trans.childCount; i < imax; ++i)
            {
                RelativeWidget(trans0, trans.GetChild(i), ref vMin, ref vMax, ref find, notFindChild, NNum);
            }
        }
    }

    public LinkedList<Transform> ChildList
    {
        get
        {
            return childList;
        }
    }


    /// <summary>
    /// childList must hold at least one node, as First and Last are read unchecked. ToNext takes
    /// the first node off the front and places it just right of the last; otherwise the last node
    /// is taken off the end and placed just left of the first.
    /// </summary>
    public void ChangeNode(bool ToNext)
    {
        Transform first = childList.First.Value;
        Transform last = childList.Last.Value;
        if (ToNext)
        {
            childList.RemoveFirst();
            AddNode(first, true, last);
        }
        else
        {
            childList.RemoveLast();
            AddNode(last, false, first);
        }
    }

    public void AddNode(Transform tt, bool next, Transform brother)
    {
        // Bounds come from the cache as min X, min Y, max X, max Y in each object's own space.
        Vector4 bro_size = GetSelfCorners(brother);
        Vector4 my_size = GetSelfCorners(tt);
        float hh = bro_size.w - my_size.w;
        float dd = bro_size.y - my_size.y;
        float yy = 0;
        // hh lines up tops and dd lines up bottoms; Centre averages the two so centres match.
        if (direction == Direction.Centre)
        {
            yy = brother.localPosition.y + (hh + dd) / 2;
        }
        else if (direction == Direction.Down)
        {
            yy = brother.localPosition.y + hh;
        }
        else if (direction == Direction.Up)
        {
            yy = (brother.localPosition.y + dd);
        }
        // Example with padding.x 10: brother at x 0 spanning -50..50 and tt spanning -30..30 give
        // xx = 0 + 50 + 10 + 30 = 90, so tt's left edge sits at 60, ten past the brother's right
        // edge.
        if (next)
        {
            float xx = brother.localPosition.x + bro_size.z + padding.x - my_size.x;
            tt.localPosition = new Vector3(xx, yy, 0);
        }
        else
        {
            float xx = brother.localPosition.x + bro_size.x - padding.x - my_size.z;
            tt.localPosition = new Vector3(xx, yy, 0);
        }
        UpdataPanelCorners(tt, my_size);
    }

    /// <summary>
    /// Lazily measures with a full search ten levels deep; entries written by the layout pass use
    /// IsNotUseChild and FindNum instead, and that pass clears the cache first.
    /// </summary>
    public Vector4 GetSelfCorners(Transform tt)
    {
        if (!childSelfCorners.ContainsKey(tt))
        {
            Vector4 tt1 = GetMaxSize(tt, false, 10);
            childSelfCorners.Add(tt, tt1);
            return tt1;
        }
        else
        {
            return childSelfCorners[tt];
        }
    }


    public void UpdataSelfCorners(Transform tt)
    {
        Vector4 tt1 = GetMaxSize(tt, false, 10);
        if (!childSelfCorners.ContainsKey(tt))
        {
            childSelfCorners.Add(tt, tt1);
        }
        else
        {
              childSelfCorners[tt] = tt1;
        }
    }

    /// <summary>
    /// Without isUpdata a stored box is returned even if tt has moved; with it, the box is rebuilt
    /// from the cached size and current positions, without re-measuring the size.
    /// </summary>
    public Vector4 GetParentLocalCorner(Transform tt, bool isUpdata = false)
    {
        if (!isUpdata)
        {
            if (ParentLocalCorners.ContainsKey(tt))
            {
                return ParentLocalCorners[tt];
            }
        }
        Vector4 tt1 = GetSelfCorners(tt);
        UpdataPanelCorners(tt, tt1);
        return ParentLocalCorners[tt];
    }


    /// <summary>
    /// Example: own bounds -50,-20,50,20 at a combined offset of 100,0 give 100,0,0.
    /// </summary>
    public Vector3 GetParentLocalCenter(Transform tt, bool isUpdata = false)
    {
        Vector4 tt1;
        if (!isUpdata)
        {
            if (ParentLocalCorners.ContainsKey(tt))
            {
                tt1 = ParentLocalCorners[tt];
            }
            else
            {
                Vector4 tt2 = GetSelfCorners(tt);
                UpdataPanelCorners(tt, tt2);
                tt1 = ParentLocalCorners[tt];
            }
        }
        else
        {
            Vector4 tt2 = GetSelfCorners(tt);
            UpdataPanelCorners(tt, tt2);
            tt1 = ParentLocalCorners[tt];
        }
        return new Vector3(0.5f * (tt1.x + tt1.z), 0.5f * (tt1.y + tt1.w), 0);
    }


    public Vector4 GetWorldCorner(Transform tt)
    {
        Vector4 tt1 = GetSelfCorners(tt);
        Vector3 vtt2 = tt.TransformPoint(tt1.x, tt1.y, 0);
        Vector3 vtt4 = tt.TransformPoint(tt1.z, tt1.w, 0);
        tt1 = new Vector4(vtt2.x, vtt2.y, vtt4.x, vtt4.y);
        return tt1;
    }

    /// <summary>
    /// Adds the table's and child's local positions to the child's own bounds; only translation is
    /// applied, not rotation or scale.
    /// </summary>
    private void UpdataPanelCorners(Transform tt, Vector4 wSize)
    {
        Vector2 v2 = transform.localPosition + tt.localPosition;
        Vector4 vv1 = wSize + new Vector4(v2.x, v2.y, v2.x, v2.y);
        ParentLocalCorners[tt] = vv1;
    }

    /// <summary>
    /// Starts from an inverted box so the first corner found sets both limits; if no widget or
    /// soft-clip panel is found the result is Vector4.zero.
    /// </summary>
    public static Vector4 GetMaxSize(Transform trans, bool notfindChild = false, int fNum = 10)
    {
        Vector4 v4 = Vector4.zero;
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        bool find = false; ;
        RelativeWidget(trans, trans, ref vMin, ref vMax, ref find, notfindChild, fNum);
        if (find)
        {
            v4 = new Vector4(vMin.x, vMin.y, vMax.x, vMax.y);
        }
        return v4;
    }

    //计算子物体的宽高及相对于排列位置的偏移
    private Vector4 GetRect(Vector4 size)
    {
        // Returns width, height, the x shift that puts the left edge at the cursor, and the y
        // shift that puts top, bottom or middle on the row line. Example: bounds -50,-20,50,30
        // with Down give 100, 50, 50, -30.
        Vector4 retvec = Vector4.zero;
        retvec.x = size.z - size.x;
        retvec.y = size.w - size.y;
        retvec.z = -size.x;
        if (direction == Direction.Down)
        {
            retvec.w = -size.w;
        }
        else if (direction == Direction.Up)
        {
            retvec.w = -size.y;
        }
        else if (direction == Direction.Centre)
        {
            retvec.w = -0.5f * (size.w + size.y);
        }
        return retvec;
    }

    public List<float> RowWidths
    {
        get
        {
            return RowWidth;
        }

    }

    public List<float> RowHights
    {
        get
        {
            return RowHight;
        }
    }
    public Vector2 GetSize()
    {
        return retSize;
    }

    public OnReptFinish ReptFinish
    {
        // Replaces any earlier callback rather than adding to it.
        set
        {
            finish = value;
        }
    }

    /// <summary>
    /// 可变大小排序
    /// 按direction纵向排列、vdirection横向对齐，padding为子物体之间的间距
    /// </summary>
    /// <returns></returns>
    private Vector2 RepositionVariableSize()
    {
        retSize = Vector2.zero;
        // Writes back to the public field, so columns stays 1 afterwards.
        if (columns == 0)
        {
            columns = 1;
        }
        float x = 0f + beginOffest.x;
        float y = 0f + beginOffest.y;
        //当前行的最大高度
        float rowBottom = 0.0f;
        RowWidth.Clear();
        RowHight.Clear();
        // RowHight[r] is where row r begins.
        RowHight.Add(y);
        // Every child is re-measured, and bounds of children no longer listed are dropped.
        childSelfCorners.Clear();
        for (int i = 0, imax = children.Count; i < imax; )
        {
            Transform t = children[i];
            Vector4 size = GetMaxSize(t, IsNotUseChild, FindNum);
            childSelfCorners.Add(t, size);
            Vector4 rect = GetRect(size);

            // rect.z puts the left edge at x and rect.w aligns the child to the row line at y;
            // afterwards x includes one trailing padding.x.
            t.localPosition = new Vector3(x + rect.z, y + rect.w, 0f);

            x += rect.x + padding.x;

            if (rect.y > rowBottom) rowBottom = rect.y;
            // Row break after every columns children. Example with columns 2, padding.x 10 and
            // widths 100, 50, 80: children start at 0 and 110, the row ends at x 170 with width
            // 160, and the third child starts a new row at 0.
            if (++i % columns == 0)
            {
                float ddx = Mathf.Abs(x);
                if (Mathf.Abs(retSize.x) < ddx)
                {
                    retSize.x = x;
                }
                RowWidth.Add(ddx - padding.x);
                // The next row begins past this row's tallest child plus padding.y, below for Down
                // and above otherwise.
                if (direction == Direction.Down)
                {
                    y -= (rowBottom + padding.y);
                }
                else
                {
                    y += (rowBottom + padding.y);

                }
                RowHight.Add(y);
                x = 0f + beginOffest.x;
                rowBottom = 0;
            }
        }

        maxRow = RowHight.Count - 1;

        // Adds the unfinished last row; in the example above |90| - 10 = 80, so RowWidth is 160,
        // 80.
        RowWidth.Add(Mathf.Abs(x) - padding.x);

        //按对齐方式调整每行的横向位置
        if (vdirection == VDirection.Centre)
        {
            for (int i = 0, imax = children.Count; i < imax; i++)
            {
                // i / columns is the child's row: the third child with columns 2 is in row 1 and,
                // under Centre, moves left by 40 when that row is 80 wide.
                float wd = RowWidth[i / columns];
                Transform t = children[i];
                t.localPosition += new Vector3(-0.5f * wd, 0, 0);
            }
        }
        else if (vdirection == VDirection.Right)
        {
            for (int i = 0, imax = children.Count; i < imax; i++)
            {
                float wd = RowWidth[i / columns];
                Transform t = children[i];
                t.localPosition += new Vector3(-wd, 0, 0);
            }
        }
        //当表格重新排序，需要改变相应的节点对应
        if (TableChangeFun != null)
            TableChangeFun();
        // Disables this component after each layout; the layout methods are called directly.
        enabled = false;

        // retSize.y is set only here, after TableChangeFun has run, so GetSize inside that
        // callback reports height 0; finish below sees the final size. rowBottom is the unfinished
        // last row's tallest child, or 0.
        retSize.y = Mathf.Abs(y) + rowBottom;
        retSize.x = retSize.x > RowWidth[0] ? retSize.x : RowWidth[0];
        if (finish != null)
            finish();
        return retSize;
    }

    public int CurRow
    {
        get
        {
            return curRow;
        }
        set
        {
            // Also updates StarRow, so the next Reposition keeps the table on this row.
            curRow = value;
            StarRow = curRow;
        }
    }

    /// <summary>
    /// 将表格移动到指定行，返回纵向移动的距离
    /// </summary>
    /// <param name="rr"></param>
    /// <returns></returns>
    public float ResetStarRow(int rr = 0)
    {
        // Lays out first when no row data exists, then clamps both rows to 0..maxRow.
        if (curRow == rr)
            return 0;
        if (RowHight.Count == 0)
        {
            RepositionVariableSize();
        }
        if (rr < 0)
        {
            rr = 0;
        }
        if (rr > maxRow)
        {
            rr = maxRow;
        }
        if (curRow > maxRow)
        {
            curRow = maxRow;
        }
        // Example with Down and RowHight 0, -60, -120: row 0 to row 2 gives dd = 120, so the table
        // moves up 120 and row 2 takes row 0's place.
        float dd = RowHight[curRow] - RowHight[rr];
        transform.localPosition += new Vector3(0, dd, 0);
        curRow = rr;
        return dd;
    }

    /// <summary>
    /// 滑动条参数值改变：检查当前是否已经下一行
    /// </summary>
    /// <param name="curyy"></param>
    /// <param name="iid"></param>
    /// <returns></returns>
    public bool CheckIsNextRow(float curyy, int iid)
    {
        // At or past the last row curRow wraps to 0 and no change is reported.
        if (curRow >= maxRow)
        {
            curRow = 0;
            return false;
        }

        if (direction == Direction.Down)
        {
            // Threshold is the distance from row iid's start to the next row's start. Example with
            // Down, RowHight 0, -60, -120, iid 0, curRow 0: curyy of 60 or more advances curRow to
            // 1.
            if (curyy >= RowHight[iid] - RowHight[curRow + 1])
            {
                curRow++;
                return true;
            }
        }
        else
        {
            // Rows stack upward here, so the threshold is negative and the comparison flips.
            if (curyy <= RowHight[iid] - RowHight[curRow + 1])
            {
                curRow++;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 子物体在表格父节点下的边界
    /// </summary>
    /// <param name="tt"></param>
    /// <returns></returns>
    public Vector4 GetCorners(Transform tt)
    {
        Vector2 xw = transform.localPosition + tt.localPosition;
        Vector4 size = GetSelfCorners(tt);
        Vector4 vv1 = size + new Vector4(xw.x, xw.y, xw.x, xw.y);
        return vv1;
    }

    /// <summary>
    /// TableNew 计算两个物体的偏轴量
    /// </summary>
    /// <param name="CMovement"></param>
    /// <param name="ob1"></param>
    /// <param name="ob2"></param>
    /// <returns></returns>
    public Vector2 Getjl(Movement CMovement, Transform ob1, Transform ob2)
    {
        Vector4 v41 = GetCorners(ob1);
        Vector4 v42 = GetCorners(ob2);
        Vector2 corrV2 = Vector2.zero;
        // Vertical gives the x distance from ob1's centre to ob2's, otherwise the y distance;
        // centres at x 20 and 70 give (50, 0).
        if (CMovement == Movement.Vertical)
        {
            float mid1 = (v41.x + v41.z) * 0.5f;
            float mid2 = (v42.x + v42.z) * 0.5f;
            float jl = mid2 - mid1;
            corrV2 = new Vector2(jl, 0);
        }
        else
        {
            float mid1 = (v41.y + v41.w) * 0.5f;
            float mid2 = (v42.y + v42.w) * 0.5f;
            float jl = mid2 - mid1;
            corrV2 = new Vector2(0, jl);
        }
        return corrV2;
    }
}
