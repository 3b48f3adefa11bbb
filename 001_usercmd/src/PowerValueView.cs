/*
 * Renders a row of seven slot sprites, num0 to num6, from a current and a max value, using the
 * three sprite names as fill states. With current 2, max 5 and ITEM_NUM of at least 5, slots 0–1
 * use HAS, 2–4 use MAX and 5–6 use NONE. Slots at or beyond BattleDataModel.ITEM_NUM are hidden
 * and are not shown again by this code.
 */
using UnityEngine;

public class PowerValueView : UIBaseView
{
    public static string HAS = "energy_blue";

    public static string MAX = "energy_white";

    public static string NONE = "energy_smalt";

    private uint _current;

    private uint _max;

    protected override void InitView()
    {
        base.InitView();
    }

    public void SetValue(uint current, uint max)
    {
        this._current = current;
        this._max = max;
        this.updateUI();
    }

    private void updateUI()
    {
        Transform transform = this.DisplayObject.transform.Find("line").transform;
        for (int i = 0; i < 7; i++)
        {
            UISprite component = transform.Find("num" + i).GetComponent<UISprite>();
            if (i >= BattleDataModel.ITEM_NUM)
            {
                component.gameObject.SetActive(false);
            }
            else if (i >= this._max)
            {
                component.spriteName = PowerValueView.NONE;
            }
            else if (i >= this._current)
            {
                component.spriteName = PowerValueView.MAX;
            }
            else
            {
                component.spriteName = PowerValueView.HAS;
            }
        }
    }
}
