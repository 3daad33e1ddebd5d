// Stand-ins for the kernel's native settings and manager, which the kernel hands the components as
// pointers: they keep the values the kernel fills in.
public struct RSConfig
{
	public bool stopIfTrackIsTooLong;
	public uint stopIfTrackIsLongerThan;
	public bool stopIfStationIsFarEast;
	public bool skipArtistBrowserInitialization;
}

public struct CRSModule
{
}

public struct CTranslatableStrings
{
}

public struct ITormeraManager
{
}
