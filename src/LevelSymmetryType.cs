/// <summary>
/// Symmetry kinds valued 0-3; VERTICAL | HORIZONTAL numerically equals ALL.
/// </summary>
public enum LevelSymmetryType
{
    NONE,
    VERTICAL,
    HORIZONTAL,
    ALL
}
