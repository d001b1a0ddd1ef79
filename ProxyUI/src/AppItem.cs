using System.Drawing;

/// <summary>
/// Represents an application by its path.
/// </summary>
internal abstract class AppItem
{
	protected IconProvider iconProvider;

	public abstract AppKind Kind { get; }

	public abstract AppItem Clone();

	protected string name = string.Empty;
	protected string path = string.Empty;
	protected string folder = string.Empty;

	protected AppItem()
	{
	}

	protected AppItem(AppItem other)
	{
		path = other.path;
		name = other.name;
		folder = other.folder;
		// The icon provider is shared with the source rather than copied.
		iconProvider = other.iconProvider;
	}

	/// <summary>
	/// Display name.
	/// </summary>
	public string Name
	{
		get { return name; }
	}

	/// <summary>
	/// Full path.
	/// </summary>
	public string Path
	{
		get { return path; }
	}

	/// <summary>
	/// Folder.
	/// </summary>
	public string Folder
	{
		get { return folder; }
	}

	/// <summary>
	/// Icon.
	/// </summary>
	public Bitmap Icon
	{
		// Throws if no icon provider was set by the derived class.
		get { return iconProvider.GetIcon(); }
	}

	/// <summary>
	/// Small icon
	/// </summary>
	public Bitmap SmallIcon
	{
		get { return iconProvider.GetSmallIcon(); }
	}

	public bool IsDesktop
	{
		get { return Kind == AppKind.Desktop; }
	}

	public bool IsMetro
	{
		get { return Kind == AppKind.Metro; }
	}
};
