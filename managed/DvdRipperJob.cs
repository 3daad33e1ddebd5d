/*
 * Wraps a native ripper job pointer as a PPQJob, exposing it as an IntPtr and forwarding stop and
 * progress calls to it. Stop and UpdateProgress do nothing when the pointer is null, and disposal
 * does not free the native job.
 */
using System;
using PostProcessing;

public class DvdRipperJob : PPQJob, IDisposable
{
    private unsafe CUnmanagedDvdRipperJob* m_pJob;

    public unsafe DvdRipperJob(CUnmanagedDvdRipperJob* pJob) {
        m_pJob = pJob;
    }

    private void ReleaseManagedResources() {
    }

    public override unsafe IntPtr GetUnmanagedJob() {
        return new IntPtr(m_pJob);
    }

    public unsafe void Stop(bool wasCancelled) {
        // With a null job the call becomes a no-op rather than a dereference.
        if (m_pJob != null) {
            m_pJob->Stop(wasCancelled);
        }
    }

    /// <summary>
    /// percentDone is forwarded unchanged with no range check, so callers decide its scale.
    /// </summary>
    public unsafe void UpdateProgress(int percentDone) {
        if (m_pJob != null) {
            m_pJob->UpdateProgress(percentDone);
        }
    }

    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            // release the managed resources
            ReleaseManagedResources();
        }
    }

    /// <summary>
    /// Implements IDisposable
    /// </summary>
    public sealed override void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
