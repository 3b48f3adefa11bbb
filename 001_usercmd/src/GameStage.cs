// 主要作用是为了功能的分级便于管理。比如战斗界面属于第三级的，跟Login界面同级，都是stage下面的，战斗界面一般又有console等
//它自己属于第二级，而GameStageMachine是一级
//游戏状态基类（战斗状态，登陆状态）
public class GameStage
{
    /// <summary>
    /// Set to None here and not changed by LoginStage or BattleStage; GameStageMachine tracks the
    /// active type in its own field.
    /// </summary>
    protected GameStageMachine.StageType _stageType;

    public GameStage()
    {
        _stageType = GameStageMachine.StageType.None;
    }

    /// <summary>
    /// The base hooks are empty, so overrides can call base at any point.
    /// </summary>
    public virtual void Begin()
    {
    }

    public virtual void Update()
    {

    }

    public virtual void LateUpdate()
    {

    }

    public virtual void End()
    {
    }

}
