/*
 * Passes drive media insert and remove events on to registered listeners without filtering, and
 * offers a static scan of ready drives of a given type. Because it is itself a listener, it can be
 * chained behind another detector. DvdMediaDetector uses the static scan for its initial CD-ROM
 * list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ManagedInterfaces;
using System.Runtime.CompilerServices;

public class MediaDetector : IMediaDetector, IMediaDetectorListener, IDisposable
{
    private MediaDetectorListeners m_listeners;

    public MediaDetector() {
        m_listeners = new MediaDetectorListeners();
    }

    private void ReleaseManagedResources() {
    }

    private void ReleaseUnmanagedResources() {
        // Goes through the public Dispose and Dispose(true), ending in the empty
        // ReleaseManagedResources.
        Dispose();
    }

    public static IList<DriveInfo> getInsertedMediaList(DriveType driveType) {
        IList<DriveInfo> driveList = null;

        driveList = new List<DriveInfo>();

        // GetDrives lists every logical drive. The IsReady test drops drives with no medium, so
        // the result holds only drives with media present, in GetDrives order. It is empty when
        // none match.
        DriveInfo[] drives = DriveInfo.GetDrives();
        foreach (DriveInfo drive in drives) {
            if (drive.DriveType == driveType && drive.IsReady) {
                driveList.Add(drive);
            }
        }

        return driveList;
    }

    public virtual void addListener(IMediaDetectorListener listener) {
        m_listeners.add(listener);
    }

    public virtual void removeListener(IMediaDetectorListener listener) {
        m_listeners.remove(listener);
    }

    /// <summary>
    /// Every insert is forwarded, whatever the media type.
    /// </summary>
    public virtual void onMediaInserted(string driveLetter, string volumeName) {
        m_listeners.notifyMediaInserted(driveLetter, volumeName);
    }

    public virtual void onMediaRemoved(string driveLetter) {
        m_listeners.notifyMediaRemoved(driveLetter);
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
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
