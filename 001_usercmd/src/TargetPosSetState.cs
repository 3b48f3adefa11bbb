// Who set a fighter's target position (FighterBHTreeData.SetMoveData).
public enum TargetPosSetState
{
    Server,
}

// Imported by BallCmdModel, which takes nothing from it.
namespace XmlConfig { }
