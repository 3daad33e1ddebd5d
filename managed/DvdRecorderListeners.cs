/*
 * Holds recorder event listeners and sends each recorder lifecycle event to all of them. The
 * events cover configuration start and stop, recording start and finish, post-processing start and
 * finish, and track progress begin and end. Add, Remove and every Notify method lock on the list
 * itself through Monitor. Each Notify method copies the list while holding that lock, then calls
 * the listeners on the copy in the order they were added, keeping the lock until the loop ends.
 */
using System;
using System.Collections.Generic;
using DVDRip;

public class DvdRecorderListeners : IDisposable
{
    /// <summary>
    /// Serves as both the storage and the lock object. Duplicates are allowed, so a listener added
    /// twice is called twice per event, and Remove drops only the first match.
    /// </summary>
    private IList<IDvdRecorderListener> m_listeners;

    public DvdRecorderListeners() {
        m_listeners = new List<IDvdRecorderListener>();
    }

    private void ReleaseManagedResources() {
    }

    private void ReleaseUnmanagedResources() {
    }

    public void Add(IDvdRecorderListener listener) {
        // Monitor is reentrant, so a listener that calls Add from inside a Notify callback on the
        // same thread does not block.
        System.Threading.Monitor.Enter(m_listeners);
        m_listeners.Add(listener);
        System.Threading.Monitor.Exit(m_listeners);
    }

    public void Remove(IDvdRecorderListener listener) {
        System.Threading.Monitor.Enter(m_listeners);
        m_listeners.Remove(listener);
        System.Threading.Monitor.Exit(m_listeners);
    }

    public void NotifyStartConfiguration() {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        // Enumeration runs over a copy. A listener that adds or removes listeners during its
        // callback therefore changes m_listeners and not the collection being enumerated, which
        // would otherwise throw InvalidOperationException. A listener added mid-loop first hears
        // the next event.
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnStartConfiguration();
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            // Exit runs in finally, so the lock is released even when a listener throws. The
            // exception then propagates, and the listeners after it are not called for this event.
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Same copy-under-lock pattern; wasCanceled reaches every listener unchanged.
    /// </summary>
    public void NotifyStopConfiguration(bool wasCanceled) {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnStopConfiguration(wasCanceled);
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Same pattern as NotifyStartConfiguration, with no arguments.
    /// </summary>
    public void NotifyStartRecording() {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnStartRecording();
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Both flags are forwarded as given, so listeners see exactly the recorder's cancel and damage
    /// state.
    /// </summary>
    public void NotifyFinishedRecording(bool wasCanceled, bool isDamaged) {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnFinishedRecording(wasCanceled, isDamaged);
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Same pattern, used when post-processing begins.
    /// </summary>
    public void NotifyStartPostProcessing() {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnStartPostProcessing();
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Same pattern, used when post-processing ends.
    /// </summary>
    public void NotifyFinishedPostProcessing() {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnFinishedPostProcessing();
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Same pattern, marking the start of per-track progress reporting.
    /// </summary>
    public void NotifyBeginTrackProgress() {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnBeginTrackProgress();
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    /// <summary>
    /// Both flags are forwarded unchanged, mirroring NotifyFinishedRecording at track level.
    /// </summary>
    public void NotifyEndTrackProgress(bool wasCanceled, bool isDamaged) {
        IEnumerator<IDvdRecorderListener> enumerator = null;
        IDvdRecorderListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        enumerator = new List<IDvdRecorderListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.OnEndTrackProgress(wasCanceled, isDamaged);
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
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
        // Dispose(true) reaches only the empty ReleaseManagedResources. The list is not cleared,
        // so notifications still reach registered listeners after Dispose.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
