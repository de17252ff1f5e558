using System.Collections.Generic;

public partial class UIControl
{
    /// <summary>
    /// Gold paid for each finished level, cycled by level (inspector; must not be empty).
    /// </summary>
    public List<int> LevelComplete_GoldRate;
}
