// Stand-in for the string decoder of the joined B classes. The real decoder turns each id into a
// hidden string of the program; it is not part of these sources and is not written here. This
// stand-in returns a placeholder for each id ("#" and the id), never the hidden text.
static class StringTable
{
	// Ids the code sets as a file dialog's filter: their placeholder takes a filter's form
	// ("#id|*.*"), since a file dialog refuses any other text.
	static readonly int[] filters = { 1034129785, 1034131177 };

	public static string Get(int id)
	{
		if (System.Array.IndexOf(filters, id) >= 0)
			return "#" + id + "|*.*";
		return "#" + id;
	}

	public static string acq(int id)
	{
		return Get(id);
	}
}
