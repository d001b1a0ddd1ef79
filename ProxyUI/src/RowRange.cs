/// <summary>
/// Holds a first and a second int; the second counts as present only when non-zero, so a range that
/// ends at 0 reads as a single value.
/// </summary>
internal sealed class RowRange
{
    private int _min;
    private int _max;

    public RowRange()
    {
    }

    public RowRange(int value)
    {
        _min = value;
    }

    public RowRange(int min, int max)
    {
        _min = min;
        _max = max;
    }

    public RowRange(RowRange value)
    {
        _min = value._min;
        _max = value._max;
    }

    public bool HasSecond()
    {
        return _max != 0;
    }

    public int First()
    {
        return _min;
    }

    public int Second()
    {
        return _max;
    }
}
