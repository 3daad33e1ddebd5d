/*
 * Native half of the DVD recorder wrapper. It keeps the native Tormera item, recorder and manager
 * as raw pointers, alongside the managed validator and post-processing, and tracks whether a track
 * is in progress before telling its listeners. Release disposes the listener list and only clears
 * the pointers, so their memory stays with whoever passed them in.
 */
using ManagedInterfaces;
using PostProcessing;

public partial class DvdRecorderWrapper
{
    public unsafe DvdRecorderWrapper(CDvdRecorderTormeraItem* pDvdRecorderTormeraItem, CUnmanagedDvdRecorder* pDvdRecorder,
        ITormeraManager* pTormeraManager, IFeaturesValidator featuresValidator, IPostProcessing postProcessing) {
        m_pDvdRecorderTormeraItem = pDvdRecorderTormeraItem;
        m_pDvdRecorder = pDvdRecorder;
        m_pTormeraManager = pTormeraManager;
        m_featuresValidator = featuresValidator;
        m_postProcessing = postProcessing;
        m_listeners = new DvdRecorderListeners();
        m_isTrackInProgress = false;
        // Sessions start counting from zero, and the wrapper starts with no track in progress.
        m_sessionId = 0;
    }

    private unsafe void ReleaseUnmanagedResources() {
        m_listeners.Dispose();
        m_pDvdRecorderTormeraItem = null;
        m_pDvdRecorder = null;
        m_pTormeraManager = null;
    }

    public void OnBeginTrackProgress() {
        // The flag is set before listeners are notified, so a listener asking whether a track is
        // in progress already gets the new answer.
        m_isTrackInProgress = true;
        m_listeners.NotifyBeginTrackProgress();
    }

    public void OnEndTrackProgress(bool wasCanceled, bool isDamaged) {
        m_isTrackInProgress = false;
        m_listeners.NotifyEndTrackProgress(wasCanceled, isDamaged);
    }
}
