namespace Iconifier
{
	public enum IconType
	{
		Unknown,
		Default,
		File,
		Resource
	}

	/// <summary>
	/// The order matters: IconPackage.PKG_ICONLOCATION_DIR and the list view groups are indexed by
	/// these values.
	/// </summary>
	public enum IconLocation
	{
		Both,
		Taskbar,
		StartMenu
	}

	public enum RestartMode
	{
		None,
		RestartExplorer,
		RebootComputer
	}
}
