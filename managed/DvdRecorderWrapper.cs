/*
 * Exposes a native DVD recorder through IDvdRecorder. Status queries and Stop go straight to the
 * unmanaged recorder pointer. Lifecycle callbacks received here are passed on to managed listeners
 * through DvdRecorderListeners. It also keeps the current session id and forwards track status
 * resets and job results to the native recorder item, treated as an unmanaged recorder job. None
 * of these methods assign the pointer or listener fields, so those must be set before any call
 * uses them.
 */
using System;
using DVDRip;
using ManagedInterfaces;
using PostProcessing;

public partial class DvdRecorderWrapper : IDvdRecorder, IDisposable
{
    private unsafe CDvdRecorderTormeraItem* m_pDvdRecorderTormeraItem;
    private unsafe CUnmanagedDvdRecorder* m_pDvdRecorder;
    private DvdRecorderListeners m_listeners;
    private unsafe ITormeraManager* m_pTormeraManager;
    private IFeaturesValidator m_featuresValidator;
    /// <summary>
    /// Returned by IsTrackInProgress. No method here changes it.
    /// </summary>
    private bool m_isTrackInProgress;
    /// <summary>
    /// Zero means no session: OnBeginSession stores the id and OnEndSession sets it back to 0.
    /// </summary>
    private int m_sessionId;
    private IPostProcessing m_postProcessing;

    private void ReleaseManagedResources() {
        ReleaseUnmanagedResources();
    }

    public virtual unsafe bool Stop(bool cancel) {
        // Dereferences the recorder pointer without a null check, as do IsRunning, WasCanceled and
        // GetProgressInPercent.
        return m_pDvdRecorder->Stop(cancel);
    }

    public virtual unsafe bool IsRunning() {
        return m_pDvdRecorder->IsRunning();
    }

    public virtual unsafe bool WasCanceled() {
        return m_pDvdRecorder->WasCanceled();
    }

    public virtual bool IsTrackInProgress() {
        return m_isTrackInProgress;
    }

    public virtual unsafe double GetProgressInPercent() {
        return m_pDvdRecorder->GetProgressInPercent();
    }

    public virtual void AddListener(IDvdRecorderListener listener) {
        m_listeners.Add(listener);
    }

    public virtual void RemoveListener(IDvdRecorderListener listener) {
        m_listeners.Remove(listener);
    }

    public virtual void Uninitialize() {
    }

    public void OnBeginSession(int sessionId) {
        m_sessionId = sessionId;
    }

    public void OnEndSession() {
        m_sessionId = 0;
    }

    public void OnStartConfiguration() {
        m_listeners.NotifyStartConfiguration();
    }

    public void OnStopConfiguration(bool wasCanceled) {
        m_listeners.NotifyStopConfiguration(wasCanceled);
    }

    public void OnStartRecording() {
        m_listeners.NotifyStartRecording();
    }

    public void OnFinishedRecording(bool wasCanceled, bool isDamaged) {
        m_listeners.NotifyFinishedRecording(wasCanceled, isDamaged);
    }

    public void OnStartPostProcessing() {
        m_listeners.NotifyStartPostProcessing();
    }

    public void OnFinishedPostProcessing() {
        m_listeners.NotifyFinishedPostProcessing();
    }

    /// <summary>
    /// The recorder item pointer is cast to CUnmanagedDvdRecorderJob. That is valid only when the
    /// item really is such a job, and no check is made here.
    /// </summary>
    public unsafe void OnResetTrackStatus() {
        ((CUnmanagedDvdRecorderJob*)m_pDvdRecorderTormeraItem)->ResetTrackStatus();
    }

    /// <summary>
    /// fileInfo is handed to the native job unchanged, through the same cast and with no null
    /// check.
    /// </summary>
    public unsafe void OnSetJobResult(IPostProcessingQueue.PPInputFile* fileInfo) {
        ((CUnmanagedDvdRecorderJob*)m_pDvdRecorderTormeraItem)->SetJobResult(fileInfo);
    }

    protected virtual void Dispose(bool disposing) {
        if (disposing) {
            // release the managed resources
            ReleaseManagedResources();
        } else {
            // release the unmanaged resources
            ReleaseUnmanagedResources();
        }
    }

    /// <summary>
    /// Implements IDisposable
    /// </summary>
    public void Dispose() {
        // Dispose(true) calls ReleaseManagedResources, which calls ReleaseUnmanagedResources, so
        // both branches of Dispose(bool) end in the same release.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
