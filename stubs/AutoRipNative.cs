// Stand-ins for AutoRip's native half: the ripper engine (mtclass) and the radio tab. The ripper and the
// tab print what the real ones would do; the server info keeps the station it is given.
using System;
using System.Runtime.InteropServices;
using mtclass;

public struct IRippingThreadContext
{
}

public struct CRadioTab
{
	public void RefreshFavorites()
	{
		Console.WriteLine("radio tab: favourites refreshed");
	}

	public void ShowFailedRecordingJobMessage()
	{
		Console.WriteLine("radio tab: failed recording jobs shown");
	}

	public void OnTormeraIsOperational()
	{
		Console.WriteLine("radio tab: Tormera operational");
	}

	public void OnTormeraIsClosing()
	{
		Console.WriteLine("radio tab: Tormera closing");
	}
}

namespace mtclass
{
	public enum RIPMODE
	{
	}

	public enum WRIPMODE
	{
	}

	public struct CServerInfo
	{
		public int stationId;
		public int streamId;
		public IntPtr name;
		public IntPtr mirrorUrl;
		public int bitrate;
	}

	public unsafe struct CRipperBase
	{
		public ITormeraManager* tormeraManager;
		public IRippingThreadContext* context;
		public uint ripMode;
		public CServerInfo* serverInfo;

		public static CRipperBase* Start(ITormeraManager* tormeraManager, IRippingThreadContext* context, uint ripMode, CServerInfo* serverInfo)
		{
			CRipperBase* ripper = (CRipperBase*)NativeMemory.AllocZeroed((nuint)sizeof(CRipperBase));
			ripper->tormeraManager = tormeraManager;
			ripper->context = context;
			ripper->ripMode = ripMode;
			ripper->serverInfo = serverInfo;
			Console.WriteLine("ripper: started station {0} ({1}), RIPMODE {2}, WRIPMODE {3}", Marshal.PtrToStringUni(serverInfo->name), serverInfo->stationId, (RIPMODE)(ripMode & 0xFFFF), (WRIPMODE)(ripMode >> 16));
			return ripper;
		}
	}
}
