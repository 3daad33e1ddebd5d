/*
 * Keeps a list of media detector listeners and broadcasts insert and remove events to them. The
 * list is its own lock, and each broadcast walks a copy taken under that lock, holding the lock
 * until every listener has run. Each detector owns one instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ManagedInterfaces;

public class MediaDetectorListeners : IDisposable
{
    /// <summary>
    /// Duplicates are allowed, and remove drops only the first match.
    /// </summary>
    private IList<IMediaDetectorListener> m_listeners;

    public MediaDetectorListeners() {
        m_listeners = new List<IMediaDetectorListener>();
    }

    private void ReleaseManagedResources() {
    }

    public void add(IMediaDetectorListener listener) {
        // Monitor is reentrant, so a listener may call add or remove from inside a broadcast on
        // the same thread.
        System.Threading.Monitor.Enter(m_listeners);
        m_listeners.Add(listener);
        System.Threading.Monitor.Exit(m_listeners);
    }

    public void remove(IMediaDetectorListener listener) {
        System.Threading.Monitor.Enter(m_listeners);
        m_listeners.Remove(listener);
        System.Threading.Monitor.Exit(m_listeners);
    }

    public void notifyMediaInserted(string driveLetter, string volumeName) {
        IEnumerator<IMediaDetectorListener> enumerator = null;
        IMediaDetectorListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        // The copy protects the loop from add or remove calls made by listeners during their
        // callbacks. A listener that throws ends the loop early, and finally still releases the
        // lock.
        enumerator = new List<IMediaDetectorListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.onMediaInserted(driveLetter, volumeName);
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
            System.Threading.Monitor.Exit(m_listeners);
        }
    }

    public void notifyMediaRemoved(string driveLetter) {
        IEnumerator<IMediaDetectorListener> enumerator = null;
        IMediaDetectorListener listener = null;

        System.Threading.Monitor.Enter(m_listeners);
        // Same pattern for removals; driveLetter is passed to each listener unchanged.
        enumerator = new List<IMediaDetectorListener>(m_listeners).GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                listener = enumerator.Current;
                listener.onMediaRemoved(driveLetter);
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
        }
    }

    /// <summary>
    /// Implements IDisposable
    /// </summary>
    public void Dispose() {
        // Disposing clears nothing, so registered listeners stay in place.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
