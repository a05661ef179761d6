namespace TableHeader
{
    /// <summary>
    /// Day of the week a ranking restarts on; Sunday is 0, as System.DayOfWeek.
    /// </summary>
    public enum Enum_Day
    {
        Sunday,
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
    }
}
