/*
 * Tracks which optical drives hold a DVD-Video disc and passes insert and remove events on to its
 * own listeners only for those drives. The constructor fills the set of drive names from a scan of
 * ready CD-ROM drives, filtered by isDvdMedia, which looks for VIDEO_TS\VIDEO_TS.IFO on the drive.
 * After that, onMediaInserted records a drive only if that file check passes. onMediaRemoved
 * notifies only for drives already in the set, so removal of a non-DVD disc produces no event.
 */
using System;
using System.Collections.Generic;
using ManagedInterfaces;
using System.IO;

public class DvdMediaDetector : IMediaDetectorListener, IDisposable
{
    private MediaDetectorListeners mediaDetectorListeners;
    /// <summary>
    /// Names of drives that currently hold a DVD. Removal is filtered through this set because,
    /// once the disc is gone, the file check can no longer tell whether it was a DVD.
    /// </summary>
    private HashSet<string> insertedDvdDrives;

    public DvdMediaDetector() {
        IEnumerator<DriveInfo> enumerator = null;
        DriveInfo currDrive = null;
        IList<DriveInfo> drives = null;

        mediaDetectorListeners = new MediaDetectorListeners();

        insertedDvdDrives = new HashSet<string>();
        // Entries are DriveInfo.Name values such as "D:\", so later event arguments must use the
        // same form for Contains and Remove to match. The HashSet ignores duplicate names.
        drives = getInsertedDvdList();
        enumerator = drives.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                currDrive = enumerator.Current;
                insertedDvdDrives.Add(currDrive.Name);
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
        }
    }

    private void ReleaseManagedResources() {
    }

    private void ReleaseUnmanagedResources() {
        // Calls the public Dispose, which runs Dispose(true) and so ends in the empty
        // ReleaseManagedResources.
        Dispose();
    }

    public static IList<DriveInfo> getInsertedDvdList() {
        IEnumerator<DriveInfo> enumerator = null;
        DriveInfo currDrive = null;
        IList<DriveInfo> driveList = null;
        IList<DriveInfo> cdromDriveList = null;

        driveList = new List<DriveInfo>();

        // Only drives of type CDRom that report IsReady reach the DVD check, so an empty tray is
        // skipped without any file system access.
        cdromDriveList = MediaDetector.getInsertedMediaList(DriveType.CDRom);
        enumerator = cdromDriveList.GetEnumerator();
        try {
            while (enumerator.MoveNext()) {
                currDrive = enumerator.Current;
                if (DvdMediaDetector.isDvdMedia(currDrive.Name)) {
                    driveList.Add(currDrive);
                }
            }
        } finally {
            if (enumerator != null) {
                enumerator.Dispose();
            }
        }

        return driveList;
    }

    public static bool isDvdMedia(string driveLetter) {
        string vtsFile = null;
        bool fileExists = false;

        // For "D:\" this builds "D:\VIDEO_TS\VIDEO_TS.IFO". File.Exists returns false, rather than
        // throwing, for a missing drive or an invalid path.
        vtsFile = Path.Combine(driveLetter, "VIDEO_TS", "VIDEO_TS.IFO");
        fileExists = File.Exists(vtsFile);

        return fileExists;
    }

    public void addListener(IMediaDetectorListener listener) {
        mediaDetectorListeners.add(listener);
    }

    public void removeListener(IMediaDetectorListener listener) {
        mediaDetectorListeners.remove(listener);
    }

    public virtual void onMediaInserted(string driveLetter, string volumeName) {
        // A disc that fails the check is neither recorded nor reported, so its later removal is
        // ignored as well.
        if (DvdMediaDetector.isDvdMedia(driveLetter)) {
            insertedDvdDrives.Add(driveLetter);
            mediaDetectorListeners.notifyMediaInserted(driveLetter, volumeName);
        }
    }

    public virtual void onMediaRemoved(string driveLetter) {
        // A drive reaches the set either from the constructor scan or from a passing insert.
        // Anything else yields no removal notification.
        if (insertedDvdDrives.Contains(driveLetter)) {
            insertedDvdDrives.Remove(driveLetter);
            mediaDetectorListeners.notifyMediaRemoved(driveLetter);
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
        Dispose(true);
        GC.SuppressFinalize(this);
    }
}
