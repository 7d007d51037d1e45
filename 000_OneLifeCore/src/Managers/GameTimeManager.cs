using System;

namespace OneLife.Core.Managers;

/// <summary>The in-game clock: it runs timeScale times faster than the real one.</summary>
public class GameTimeManager(DateTime startDate, double timeScale)
{
    public DateTime InGameDate { get; private set; } = startDate;

    public void Update(TimeSpan elapsed) => InGameDate += elapsed * timeScale;
}
