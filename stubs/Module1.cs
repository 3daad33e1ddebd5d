// Stand-in for the global functions of the native half (Module1 of the mixed assemblies). libxml2's
// functions bind the real library (Debian's libxml2, libxml2.so.2); the rest keep what they are told
// and print what the real program would show.
using System;
using System.Runtime.InteropServices;
using mtclass;

internal static unsafe class Module1
{
	private static RSConfig* config;
	private static CRSModule* module;
	private static CTranslatableStrings* translatableStrings;

	[DllImport("libxml2.so.2")]
	public static extern void xmlInitParser();

	[DllImport("libxml2.so.2")]
	public static extern void xmlCheckVersion(int version);

	[DllImport("libxml2.so.2")]
	public static extern int* __xmlSaveNoEmptyTags();

	[DllImport("libxml2.so.2")]
	public static extern void xmlCleanupParser();

	// the RSConfig handed to the native components at initialisation
	public static RSConfig* GetRSConfig()
	{
		return config;
	}

	public static bool GetStopIfTrackIsTooLong(RSConfig* pConfig)
	{
		return pConfig->stopIfTrackIsTooLong;
	}

	public static uint GetStopIfTrackIsLongerThan(RSConfig* pConfig)
	{
		return pConfig->stopIfTrackIsLongerThan;
	}

	public static bool GetStopIfStationIsFarEast(RSConfig* pConfig)
	{
		return pConfig->stopIfStationIsFarEast;
	}

	// RIPMODE in the low word, WRIPMODE in the high word
	public static uint MakeRipMode(RIPMODE ripMode, ushort wripMode)
	{
		return (uint)ripMode | ((uint)wripMode << 16);
	}

	public static void InitTranslatableStringStruct(CTranslatableStrings* pStrings)
	{
		translatableStrings = pStrings;
	}

	public static void StorageComponentInitialize(RSConfig* pConfig, CRSModule* pModule)
	{
		config = pConfig;
		module = pModule;
	}

	public static void CacheComponentInitialize(RSConfig* pConfig, CRSModule* pModule)
	{
		config = pConfig;
		module = pModule;
	}

	public static void DownloadComponentInitialize(RSConfig* pConfig)
	{
		config = pConfig;
	}

	public static void CookieComponentInitialize(RSConfig* pConfig)
	{
		config = pConfig;
	}

	public static void CurlComponentInitialize(RSConfig* pConfig)
	{
		config = pConfig;
	}

	public static void NetworkStatusComponentInitialize(RSConfig* pConfig)
	{
		config = pConfig;
	}

	public static void AdditionalComponentInitialize(RSConfig* pConfig)
	{
		config = pConfig;
	}

	public static bool SkipArtistBrowserInitialization()
	{
		return GetRSConfig()->skipArtistBrowserInitialization;
	}

	public static void SetHuntingState(CMusicFinderTab* pTab, eHuntingState state, int nrStations)
	{
		pTab->huntingState = state;
		pTab->nrStations = nrStations;
		Console.WriteLine("music-finder tab: hunting state {0}, {1} stations", state, nrStations);
	}
}
