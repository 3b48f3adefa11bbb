/*
 * A lazily created singleton of UI helpers. They show, hide or relabel the direct children of a
 * GameObject and format large counts in a short k or m form.
 */
using UnityEngine;

public class LogicInterface
{
    public LogicInterface()
    {
    }

    private static LogicInterface m_instance = null;

    /// <summary>
    /// LogicInterface 单体
    /// </summary>
    public static LogicInterface Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new LogicInterface();
            }

            return m_instance;
        }
    }


    // when hide,must show one
    public void OnChildShowOneHideAll(GameObject obj, string childName)
    {
        // Only direct children are checked. Every child whose name differs is deactivated, so a
        // name that matches none hides them all.
        if (obj == null)
            return;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);

            if (childName == child.name)
            {
                child.gameObject.SetActive(true);
            }
            else
            {
                child.gameObject.SetActive(false);
            }
        }
    }
    // just hide one or show one
    public void OnChildShowOneHideSingle(GameObject obj, string childName, bool bAct)
    {
        // Only direct children with the given name change; the rest keep their active state.
        if (obj == null)
            return;
        for (int i = 0; i < obj.transform.childCount; i++)
        {
            Transform child = obj.transform.GetChild(i);
            if (childName == child.name)
            {
                child.gameObject.SetActive(bAct);
            }
        }
    }
    /// <summary>
    /// Looks up the named child under obj and sets the text of its UILabel.
    /// </summary>
    public void OnChildChangeLabel(GameObject obj, string name, string text)
    {
        GameObject temp = obj.transform.FindChild(name).gameObject;
        UILabel label = temp.GetComponent<UILabel>();
        label.text = text;
    }

    /// <summary>
    /// Above 10,000,000 it shows millions with two truncated decimals: 12,345,678 gives 12, and
    /// 345,678 / 10,000 = 34, so 12.34m. From 10,000 up it shows thousands the same way, so 12,345
    /// gives 12.34k, and exactly 10,000,000 gives 10000.00k. Smaller and negative values are
    /// returned unchanged.
    /// </summary>
    public string GetNumberOver10k(int num)
    {
        string strNum = num.ToString();
        int quotient = 0;
        int remainder = 0;

        if (num > 10000000)
        {
            quotient = num / 1000000;
            remainder = num - quotient * 1000000;
            remainder = remainder /10000;

            strNum = quotient.ToString() + "." + remainder.ToString("00") + "m";

            return strNum;
        }
        if (num >= 10000)
        {
            quotient = num / 1000;
            remainder = num - quotient * 1000;
            remainder = remainder / 10;

            strNum = quotient.ToString() + "." + remainder.ToString("00") + "k";

            return strNum;
        }

        return num.ToString();
    }
}
