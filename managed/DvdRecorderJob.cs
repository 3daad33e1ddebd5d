/*
 * Wraps a native post-processing queue job pointer as a PPQJob, so managed code can return it as
 * an IntPtr through GetUnmanagedJob. Disposal releases nothing, and the native job is not freed by
 * this class.
 */
using System;
using PostProcessing;

public class DvdRecorderJob : PPQJob, IDisposable
{
    private unsafe IPostProcessingQueue.CJob* m_pJob;

    public unsafe DvdRecorderJob(IPostProcessingQueue.CJob* pJob) {
        m_pJob = pJob;
    }

    private void ReleaseManagedResources() {
    }

    public override unsafe IntPtr GetUnmanagedJob() {
        // The pointer is passed through unchanged, so a null job gives IntPtr.Zero.
        return new IntPtr(m_pJob);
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
