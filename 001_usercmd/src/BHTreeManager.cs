// Runs a fighter's behaviour tree: one of each selector that AI.cs defines, in priority order
// Death > Skill > Ctrl > Move > Idle. Each Update takes the first selector whose DoCheck passes;
// when it is not the running one, the running one ends and it begins; then it updates.
using System.Collections.Generic;

public class BHTreeManager
{
    private Fighter _fighter;
    private List<BHTreeSelectorBase> _selectors;
    private BHTreeSelectorBase _currSelector;

    public BHTreeManager(Fighter fighter)
    {
        _fighter = fighter;
        _selectors = new List<BHTreeSelectorBase>();
        _selectors.Add(new BHTreeDeadSeletor(fighter));
        _selectors.Add(new BHTreeSkillSelector(fighter));
        _selectors.Add(new BHTreeCtrlSelector(fighter));
        _selectors.Add(new BHTreeMoveSeletor(fighter));
        _selectors.Add(new BHTreeIdleSeletor(fighter));
    }

    public void Update()
    {
        if (_selectors == null)
        {
            return;
        }
        BHTreeSelectorBase next = null;
        foreach (BHTreeSelectorBase selector in _selectors)
        {
            next = selector.DoCheck();
            if (next != null)
            {
                break;
            }
        }
        if (next != _currSelector)
        {
            ChangeSelector(next);
        }
        if (_currSelector != null)
        {
            _currSelector.Update();
        }
    }

    /// <summary>
    /// Ends the running selector and begins the one of this type at once.
    /// </summary>
    public void ChangeSelectorByType(BHTreeSelectorType type)
    {
        if (_selectors == null)
        {
            return;
        }
        ChangeSelector(_selectors.Find(selector => selector.SelectorType == type));
    }

    /// <summary>
    /// False while the fighter is dead or a skill's pre-cast is running.
    /// </summary>
    public bool CheckSkillCanCancel()
    {
        if (_fighter.BHTreeData == null || _fighter.BHTreeData.m_blIsDead)
        {
            return false;
        }
        BHTreeSkillSelector skill = _currSelector as BHTreeSkillSelector;
        if (skill != null && skill.IsRunning && !skill.m_blPreEnd)
        {
            return false;
        }
        return true;
    }

    public void Dispose()
    {
        if (_selectors != null)
        {
            foreach (BHTreeSelectorBase selector in _selectors)
            {
                selector.Dispose();
            }
            _selectors = null;
        }
        _currSelector = null;
    }

    private void ChangeSelector(BHTreeSelectorBase next)
    {
        if (_currSelector != null)
        {
            _currSelector.OnEnd();
        }
        _currSelector = next;
        if (_currSelector != null)
        {
            _currSelector.OnBegin();
        }
    }
}

// Imported by Player, which takes nothing from it.
namespace BehaviorLibrary { }
