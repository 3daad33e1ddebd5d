/*
 * Xunit tests for the DVD side: the media detector forwarding to a DVD-only detector, drive
 * listing, the recorder wrapper's notices and native calls, the jobs' native pointers, and
 * listener lists that must keep working when a listener throws or removes itself. The test class
 * is itself a recorder listener that logs every call into calls. LeavingListener throws on its
 * first two calls and then removes itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using DVDRip;
using ManagedInterfaces;
using Xunit;

public unsafe class DvdTests : IDvdRecorderListener
{
	/// <summary>
	/// Each recorder notice appends its name and arguments here, so the order of calls can be
	/// asserted.
	/// </summary>
	private List<string> calls = new List<string>();

	[Fact]
	public void DeviceChangesReachTheDvdDetectorsListenersForDvdsOnly()
	{
		Kernel kernel = new Kernel();
		kernel.Start();
		IMediaDetector mediaDetector = kernel.collector.getMediaDetector();
		DvdMediaDetector dvdMediaDetector = new DvdMediaDetector();
		mediaDetector.addListener(dvdMediaDetector);
		DvdListener listener = new DvdListener();
		dvdMediaDetector.addListener(listener);
		string dvd = Directory.CreateTempSubdirectory().FullName;
		string data = Directory.CreateTempSubdirectory().FullName;
		// Only the directory given VIDEO_TS/VIDEO_TS.IFO should count as a DVD. The other
		// temporary directory stays an ordinary data directory.
		Directory.CreateDirectory(Path.Combine(dvd, "VIDEO_TS"));
		File.WriteAllText(Path.Combine(dvd, "VIDEO_TS", "VIDEO_TS.IFO"), "");
		// The collector's detector is also a device-change listener, and calling it directly
		// stands in for the system's notices.
		IMediaDetectorListener deviceChanges = (IMediaDetectorListener)mediaDetector;
		ClientTests.Output(() =>
		{
			deviceChanges.onMediaInserted(dvd, "MOVIE");
			deviceChanges.onMediaInserted(data, "DATA");
			deviceChanges.onMediaRemoved(dvd);
			deviceChanges.onMediaRemoved(data);
		});
		// Both data events are dropped, so the DVD listener sees only the insert and removal of
		// the VIDEO_TS directory.
		Assert.Equal(new[] { "DVD inserted: " + dvd + " (MOVIE)", "DVD removed: " + dvd }, listener.events);
		kernel.Stop();
	}

	[Fact]
	public void InsertedMediaListHoldsReadyDrivesOfTheTypeAsked()
	{
		// Runs against the host's drives. The root mount has to appear as a ready fixed drive and
		// must not appear in the RAM list.
		IList<DriveInfo> fixedDrives = MediaDetector.getInsertedMediaList(DriveType.Fixed);
		Assert.Contains(fixedDrives, drive => drive.Name == "/");
		Assert.All(fixedDrives, drive => Assert.True(drive.DriveType == DriveType.Fixed && drive.IsReady));
		Assert.DoesNotContain(MediaDetector.getInsertedMediaList(DriveType.Ram), drive => drive.Name == "/");
	}

	[Fact]
	public void RecorderWrapperTellsItsListenersAndDrivesTheNativeRecorder()
	{
		CUnmanagedDvdRecorder recorder = new CUnmanagedDvdRecorder();
		recorder.running = true;
		recorder.progress = 42.5;
		CDvdRecorderTormeraItem item = new CDvdRecorderTormeraItem();
		// The wrapper is given the stack structs' addresses, so the later asserts read back what
		// it wrote into them.
		DvdRecorderWrapper wrapper = new DvdRecorderWrapper(&item, &recorder, null, null, null);
		wrapper.AddListener(this);
		wrapper.OnStartConfiguration();
		wrapper.OnStopConfiguration(false);
		wrapper.OnStartRecording();
		wrapper.OnBeginTrackProgress();
		Assert.True(wrapper.IsTrackInProgress());
		wrapper.OnEndTrackProgress(true, false);
		Assert.False(wrapper.IsTrackInProgress());
		wrapper.OnFinishedRecording(false, true);
		wrapper.OnStartPostProcessing();
		wrapper.OnFinishedPostProcessing();
		Assert.Equal(new[] { "StartConfiguration", "StopConfiguration False", "StartRecording", "BeginTrackProgress",
			"EndTrackProgress True False", "FinishedRecording False True", "StartPostProcessing", "FinishedPostProcessing" }, calls);

		Assert.Equal(42.5, wrapper.GetProgressInPercent());
		Assert.True(wrapper.IsRunning() && !wrapper.WasCanceled());
		// Stop(true) returns true because the recorder was running, and it leaves the recorder
		// stopped and cancelled.
		Assert.True(wrapper.Stop(true));
		Assert.True(!wrapper.IsRunning() && wrapper.WasCanceled());

		IPostProcessingQueue.PPInputFile file = new IPostProcessingQueue.PPInputFile();
		wrapper.OnResetTrackStatus();
		wrapper.OnSetJobResult(&file);
		// Both calls land in the recorder job that opens the Tormera item.
		Assert.True(item.job.trackStatusReset && item.job.jobResult == &file);
	}

	[Fact]
	public void JobsHandOnTheirNativeJob()
	{
		CUnmanagedDvdRipperJob ripperJob = new CUnmanagedDvdRipperJob();
		DvdRipperJob job = new DvdRipperJob(&ripperJob);
		job.Stop(true);
		job.UpdateProgress(30);
		Assert.True(ripperJob.stopped && ripperJob.wasCancelled);
		Assert.Equal(30, ripperJob.percentDone);
		Assert.Equal(new IntPtr(&ripperJob), job.GetUnmanagedJob());
		// A job built on a null native job must accept Stop and UpdateProgress without throwing.
		DvdRipperJob withoutJob = new DvdRipperJob(null);
		withoutJob.Stop(true);
		withoutJob.UpdateProgress(30);

		IPostProcessingQueue.CJob recorderJob = new IPostProcessingQueue.CJob();
		Assert.Equal(new IntPtr(&recorderJob), new DvdRecorderJob(&recorderJob).GetUnmanagedJob());
	}

	[Fact]
	public void ListenersThatThrowOrRemoveThemselvesLeaveTheListFree()
	{
		MediaDetector mediaDetector = new MediaDetector();
		LeavingListener leaving = new LeavingListener();
		leaving.leave = () => mediaDetector.removeListener(leaving);
		DvdListener listener = new DvdListener();
		mediaDetector.addListener(leaving);
		mediaDetector.addListener(listener);
		Assert.Throws<IOException>(() => mediaDetector.onMediaInserted("/media/dvd", "MOVIE"));
		// The second throwing call runs on another thread and has 5 seconds to finish. A lock left
		// held by the first throw would therefore fail the assert instead of being re-entered on
		// the same thread.
		Assert.True(Task.Run(() => Assert.Throws<IOException>(() => mediaDetector.onMediaRemoved("/media/dvd"))).Wait(5000));
		Assert.True(Task.Run(() => mediaDetector.onMediaInserted("/media/dvd", "MOVIE")).Wait(5000));
		// The listener added after the thrower misses both throwing calls. It receives only the
		// third insert, during which LeavingListener removes itself.
		Assert.Equal(new[] { "DVD inserted: /media/dvd (MOVIE)" }, listener.events);

		CUnmanagedDvdRecorder recorder = new CUnmanagedDvdRecorder();
		CDvdRecorderTormeraItem item = new CDvdRecorderTormeraItem();
		DvdRecorderWrapper wrapper = new DvdRecorderWrapper(&item, &recorder, null, null, null);
		LeavingListener leavingRecorder = new LeavingListener();
		leavingRecorder.leave = () => wrapper.RemoveListener(leavingRecorder);
		wrapper.AddListener(leavingRecorder);
		wrapper.AddListener(this);
		Assert.Throws<IOException>(() => wrapper.OnStartConfiguration());
		Assert.True(Task.Run(() => Assert.Throws<IOException>(() => wrapper.OnStopConfiguration(false))).Wait(5000));
		Assert.True(Task.Run(() => wrapper.OnStartRecording()).Wait(5000));
		// As with the detector, the two throws stop delivery to this class, and only the notice
		// during the self-removal reaches it.
		Assert.Equal(new[] { "StartRecording" }, calls);
	}

	/// <summary>
	/// Explicit implementations log each notice with its arguments in the form the expected arrays
	/// spell out.
	/// </summary>
	void IDvdRecorderListener.OnStartConfiguration() { calls.Add("StartConfiguration"); }
	void IDvdRecorderListener.OnStopConfiguration(bool wasCanceled) { calls.Add("StopConfiguration " + wasCanceled); }
	void IDvdRecorderListener.OnStartRecording() { calls.Add("StartRecording"); }
	void IDvdRecorderListener.OnFinishedRecording(bool wasCanceled, bool isDamaged) { calls.Add("FinishedRecording " + wasCanceled + " " + isDamaged); }
	void IDvdRecorderListener.OnStartPostProcessing() { calls.Add("StartPostProcessing"); }
	void IDvdRecorderListener.OnFinishedPostProcessing() { calls.Add("FinishedPostProcessing"); }
	void IDvdRecorderListener.OnBeginTrackProgress() { calls.Add("BeginTrackProgress"); }
	void IDvdRecorderListener.OnEndTrackProgress(bool wasCanceled, bool isDamaged) { calls.Add("EndTrackProgress " + wasCanceled + " " + isDamaged); }
}

// A listener that throws at its first two calls and removes itself at the third
class LeavingListener : IMediaDetectorListener, IDvdRecorderListener
{
	/// <summary>
	/// Must be set before the third call, or that call will fail on a null delegate.
	/// </summary>
	public Action leave;
	private int count;

	private void Call()
	{
		// The pre-increment gives 1 and 2 on the first two calls, which throw, and 3 on the next,
		// which calls leave, as does every call after it.
		if (++count < 3)
		{
			throw new IOException("listener failed");
		}
		leave();
	}

	public void onMediaInserted(string driveLetter, string volumeName) { Call(); }
	public void onMediaRemoved(string driveLetter) { Call(); }
	public void OnStartConfiguration() { Call(); }
	public void OnStopConfiguration(bool wasCanceled) { Call(); }
	public void OnStartRecording() { Call(); }
	public void OnFinishedRecording(bool wasCanceled, bool isDamaged) { Call(); }
	public void OnStartPostProcessing() { Call(); }
	public void OnFinishedPostProcessing() { Call(); }
	public void OnBeginTrackProgress() { Call(); }
	public void OnEndTrackProgress(bool wasCanceled, bool isDamaged) { Call(); }
}
