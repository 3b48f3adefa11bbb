// Stand-in for UnityEngine's editor attributes (AddComponentMenu, ContextMenu): written from their callers in the game.
using System;

namespace UnityEngine
{
    /// <summary>Places a script in the editor's Component menu; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { componentMenu = menuName; }

        public string componentMenu { get; private set; }
    }

    /// <summary>Adds a method to the inspector's context menu; no effect here.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { menuItem = itemName; }

        public string menuItem { get; private set; }
    }
}
