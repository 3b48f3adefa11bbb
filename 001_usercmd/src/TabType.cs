// Tabs of the home page (PersionalInfoPanel): info, matches, notes.
public enum TabType
{
    Info,
    Match,
    Note,
}

// Imported by PersionalTabView, NoteItem and PersionalNoteView, which take nothing from it.
namespace QQMinigame { }
