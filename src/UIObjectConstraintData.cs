using UnityEngine;

/// <summary>
/// A panel that UIObjectConstraintCtrler lifts above its blocking panel while the constraint of its
/// type applies, so it stays usable; it goes back to its own depth when the constraint ends.
/// </summary>
public class UIObjectConstraintData : MonoBehaviour
{
    [SerializeField]
    private UIObjectConstraintCtrler.Type applyType;

    private UIPanel m_panel;
    private int m_originDepth;

    public UIObjectConstraintCtrler.Type ApplyType
    {
        get { return applyType; }
    }

    /// <summary>
    /// Remembers the panel's own depth.
    /// </summary>
    public void Load()
    {
        m_panel = GetComponent<UIPanel>();
        m_originDepth = m_panel.depth;
    }

    public void Execute(bool apply, int depth)
    {
        m_panel.depth = apply ? depth : m_originDepth;
    }
}
