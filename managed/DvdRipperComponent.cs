/*
 * Plugs the DVD ripper into a host as a component. Construction creates a MediaDetector, and
 * initializeComponent passes the host's unmanaged config and module pointers to three native setup
 * calls. getInterfaces gives the detector to the collector. Business-logic initialization always
 * returns true, kernel notifications and uninitialization do nothing, and no thread-safe
 * operations object is offered.
 */
using System;
using ManagedInterfaces;

public class DvdRipperComponent : ITormeraComponent, IDisposable
{
    private IMediaDetector mediaDetector;

    public DvdRipperComponent() {
        mediaDetector = new MediaDetector();
    }

    /// <summary>
    /// Both branches of Dispose(bool) end in the empty ReleaseUnmanagedResources, so the detector
    /// is not disposed.
    /// </summary>
    private void ReleaseManagedResources() {
        ReleaseUnmanagedResources();
    }

    private void ReleaseUnmanagedResources() {
    }

    public virtual unsafe void initializeComponent(ITormeraSettings tormeraSettings) {
        RSConfig* config = null;
        CRSModule* module = null;

        // The settings object supplies IntPtr values that are cast directly to native struct
        // pointers. The same config and module go to ripper, recorder and post-processing setup,
        // in that order.
        config = (RSConfig*)tormeraSettings.getUnmanagedRSConfig().ToPointer();
        module = (CRSModule*)tormeraSettings.getUnmanagedModuleInfo().ToPointer();
        DvdRipperNative.InitializeRipperSettings(config, module);
        DvdRipperNative.InitializeRecorderSettings(config, module);
        DvdRipperNative.InitializePostProcessingSettings(config, module);
    }

    public virtual void getInterfaces(InterfacesCollector collector) {
        collector.setMediaDetector(mediaDetector);
    }

    public virtual bool initializeBussinessLogic(ITormeraInterfaces tormeraInterfaces, bool appWasStartedByICE) {
        return true;
    }

    public virtual void onNotificationFromKernel(ETormeraNotifications notification) {
    }

    public virtual void uninitializeComponent() {
    }

    public virtual IComponentThreadSafeOperations getComponentThreadSafeOperations() {
        // Callers receive null and must handle that case.
        return null;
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
