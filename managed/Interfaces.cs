/*
 * Listener contracts for removable media and for the DVD recorder, plus the base class of
 * post-processing jobs. A media detector forwards inserts and removals to its listeners. A
 * recorder listener follows a recording through configuration, recording, per-track progress and
 * post-processing. A job exposes its native job pointer and is disposable.
 */
using System;

namespace ManagedInterfaces
{
    public interface IMediaDetector
    {
        void addListener(IMediaDetectorListener listener);
        void removeListener(IMediaDetectorListener listener);
    }

    public interface IMediaDetectorListener
    {
        /// <summary>
        /// In the tests, driveLetter carries a full directory path rather than a single letter.
        /// </summary>
        void onMediaInserted(string driveLetter, string volumeName);
        void onMediaRemoved(string driveLetter);
    }
}

namespace DVDRip
{
    public interface IDvdRecorder
    {
    }

    public interface IDvdRecorderListener
    {
        void OnStartConfiguration();
        void OnStopConfiguration(bool wasCanceled);
        void OnStartRecording();
        void OnFinishedRecording(bool wasCanceled, bool isDamaged);
        void OnStartPostProcessing();
        void OnFinishedPostProcessing();
        void OnBeginTrackProgress();
        void OnEndTrackProgress(bool wasCanceled, bool isDamaged);
    }
}

namespace PostProcessing
{
    public abstract class PPQJob : IDisposable
    {
        /// <summary>
        /// Returns the native job as an IntPtr. In the tests this is exactly the address the job
        /// was built with.
        /// </summary>
        public abstract IntPtr GetUnmanagedJob();
        public abstract void Dispose();
    }

    public interface IPostProcessing
    {
    }
}
