// Stand-ins for the DvdRipper component's native half: its settings initialisers, the DVD recorder and its
// Tormera item, the recorder and ripper jobs, and the post-processing queue's types. They keep what they
// are told, so a caller holding the pointer can read it back.
public static unsafe class DvdRipperNative
{
	public static RSConfig* ripperConfig;
	public static CRSModule* ripperModule;
	public static RSConfig* recorderConfig;
	public static CRSModule* recorderModule;
	public static RSConfig* postProcessingConfig;
	public static CRSModule* postProcessingModule;

	public static void InitializeRipperSettings(RSConfig* config, CRSModule* module)
	{
		ripperConfig = config;
		ripperModule = module;
	}

	public static void InitializeRecorderSettings(RSConfig* config, CRSModule* module)
	{
		recorderConfig = config;
		recorderModule = module;
	}

	public static void InitializePostProcessingSettings(RSConfig* config, CRSModule* module)
	{
		postProcessingConfig = config;
		postProcessingModule = module;
	}
}

public struct CUnmanagedDvdRecorder
{
	public bool running;
	public bool canceled;
	public double progress;

	public bool Stop(bool cancel)
	{
		bool wasRunning = running;
		running = false;
		canceled = cancel;
		return wasRunning;
	}

	public bool IsRunning()
	{
		return running;
	}

	public bool WasCanceled()
	{
		return canceled;
	}

	public double GetProgressInPercent()
	{
		return progress;
	}
}

public unsafe struct CUnmanagedDvdRecorderJob
{
	public bool trackStatusReset;
	public IPostProcessingQueue.PPInputFile* jobResult;

	public void ResetTrackStatus()
	{
		trackStatusReset = true;
	}

	public void SetJobResult(IPostProcessingQueue.PPInputFile* fileInfo)
	{
		jobResult = fileInfo;
	}
}

// begins with its recorder job, as DvdRecorderWrapper reads it
public struct CDvdRecorderTormeraItem
{
	public CUnmanagedDvdRecorderJob job;
}

public struct CUnmanagedDvdRipperJob
{
	public bool stopped;
	public bool wasCancelled;
	public int percentDone;

	public void Stop(bool wasCancelled)
	{
		stopped = true;
		this.wasCancelled = wasCancelled;
	}

	public void UpdateProgress(int percentDone)
	{
		this.percentDone = percentDone;
	}
}

public static class IPostProcessingQueue
{
	public struct CJob
	{
	}

	public struct PPInputFile
	{
	}
}
