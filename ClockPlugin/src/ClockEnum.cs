namespace ClockPlugin
{
    /// <summary>
    /// Values of the "ClockType" attribute: the cases of ClockMainForm.drawClocktimer_Tick.
    /// </summary>
    enum emClockType
    {
        emAnalog = 0,
    }

    /// <summary>
    /// Values of the analog clock's type attributes (lunar, date, week, scales).
    /// </summary>
    enum emAnalog
    {
        en_default = 0,
    }

    /// <summary>
    /// Values of the digital clock's type attributes.
    /// </summary>
    enum emDigi
    {
        en_default = 0,
    }
}
