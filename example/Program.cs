/*
 * Main drives a kernel through one full session: it writes stop rules into the native config,
 * starts the components, then triggers an account change and a hunting-status update. It chains
 * the collected media detector to a DvdMediaDetector and a console DvdListener, and feeds them the
 * insertion and removal of two temporary folders, one laid out like a DVD. It finally deletes the
 * folders and stops the kernel.
 */
using System;
using System.IO;
using AutoRip;
using ManagedInterfaces;
using Wishlist;

public static unsafe class Program
{
	public static void Main()
	{
		Kernel kernel = new Kernel();
		// These are set before Start, so the components already see them during initialisation.
		kernel.config->stopIfTrackIsTooLong = true;
		kernel.config->stopIfTrackIsLongerThan = 900;
		kernel.config->stopIfStationIsFarEast = true;

		Console.WriteLine("kernel: starting AutoRip, Wishlist and DvdRipper");
		kernel.Start();
		Console.WriteLine("kernel: got wishlist logic {0} and media detector {1}",
			kernel.collector.getWishlistBussinessLogic().GetType().Name, kernel.collector.getMediaDetector().GetType().Name);

		Console.WriteLine("kernel: account changed");
		kernel.login.ChangeAccount();

		// Prints whatever this new instance holds after construction.
		RippingContextConfig rippingContextConfig = new RippingContextConfig();
		Console.WriteLine("stop rules: track too long {0}, longer than {1} s, far-east station {2}",
			rippingContextConfig.StopIfTrackIsTooLong, rippingContextConfig.StopIfTrackIsLongerThan, rippingContextConfig.StopIfStationIsFarEast);

		Console.WriteLine("kernel: hunting status");
		WishlistTormeraComponent.Instance().UpdateHuntingStatus(2, 14);
		Console.WriteLine("wishes tab has a search starter: {0}", WishlistTormeraComponent.Instance().getWishesTabBusinessLogic().hasSearchStarter());

		IMediaDetector mediaDetector = kernel.collector.getMediaDetector();
		DvdMediaDetector dvdMediaDetector = new DvdMediaDetector();
		// Events flow from the kernel's detector to the DVD detector and then to the DvdListener.
		mediaDetector.addListener(dvdMediaDetector);
		dvdMediaDetector.addListener(new DvdListener());
		// Folder paths stand in for drive letters in the calls below.
		string dvd = Directory.CreateTempSubdirectory().FullName;
		string data = Directory.CreateTempSubdirectory().FullName;
		// Only the first folder gets a VIDEO_TS folder holding an empty VIDEO_TS.IFO; the second
		// stays empty.
		Directory.CreateDirectory(Path.Combine(dvd, "VIDEO_TS"));
		File.WriteAllText(Path.Combine(dvd, "VIDEO_TS", "VIDEO_TS.IFO"), "");
		// The cast throws InvalidCastException if the collected detector does not also implement
		// IMediaDetectorListener.
		IMediaDetectorListener deviceChanges = (IMediaDetectorListener)mediaDetector;
		Console.WriteLine("kernel: media inserted {0} and {1}", dvd, data);
		deviceChanges.onMediaInserted(dvd, "MOVIE");
		deviceChanges.onMediaInserted(data, "DATA");
		Console.WriteLine("kernel: both removed");
		deviceChanges.onMediaRemoved(dvd);
		deviceChanges.onMediaRemoved(data);
		// The folders are deleted only after both removals have been reported.
		Directory.Delete(dvd, true);
		Directory.Delete(data, true);

		Console.WriteLine("kernel: closing");
		kernel.Stop();
		Console.WriteLine("kernel: components uninitialised");
	}
}
