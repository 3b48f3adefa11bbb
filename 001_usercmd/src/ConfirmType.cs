// Buttons of a confirm dialog: ConfirmView shows the Sure/Cancel pair only for DoubleBtn. One and
// Two (the forced and optional update prompts of VersionTool) name the same two layouts.
public enum ConfirmType
{
    SingleBtn,
    DoubleBtn,
    One = SingleBtn,
    Two = DoubleBtn,
}

// Imported by OtherPersionalView, which takes nothing from them.
namespace Assets.Script.Common { }
namespace Assets.Script.Game.UserData { }
