// Stand-in for the string decoder of the joined B classes. The real decoder turns each id into a
// hidden string of the program; it is not part of these sources and is not written here. This
// stand-in returns a placeholder for each id ("#" and the id), never the hidden text.
static class StringTable
{
	public static string Get(int id)
	{
		return "#" + id;
	}

	public static string acq(int id)
	{
		return Get(id);
	}
}
