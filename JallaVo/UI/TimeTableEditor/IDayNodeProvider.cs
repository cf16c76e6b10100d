namespace JallaVo.UI.TimeTableEditor
{
    /// <summary>
    /// A tree node that belongs to a day: the day node itself, or a time under it.
    /// </summary>
    internal interface IDayNodeProvider
    {
        DayNode DayNode { get; }
    }
}
