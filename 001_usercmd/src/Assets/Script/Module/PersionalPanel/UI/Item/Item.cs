/*
 * Declares an empty class with no fields or methods in the item namespace.
 */
using UnityEngine;

namespace Assets.Script.Module.PersionalPanel.UI.Item
{
    class Item
    {

    }
}
