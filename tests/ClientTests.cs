using System;
using System.IO;
using System.Runtime.InteropServices;
using AutoRip;
using ManagedInterfaces;
using TormeraComponents;
using Wishlist;
using Xunit;

// the components are singletons and the stand-ins print: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public unsafe class ClientTests : IArtistBrowserOpener, ISearchStarter
{
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	[Fact]
	public void KernelStartsAndUninitialisesTheComponents()
	{
		Kernel kernel = new Kernel();
		kernel.Start();
		Assert.Equal(2, CommonTormeraComponent.componentsCount);
		// This reads libxml2's global save flag, which starting the kernel has set to 1.
		Assert.Equal(1, *Module1.__xmlSaveNoEmptyTags());
		Assert.IsType<WishlistBusinessLogic>(kernel.collector.getWishlistBussinessLogic());
		Assert.IsType<MediaDetector>(kernel.collector.getMediaDetector());
		// The kernel's own config and module pointers reach the DVD component's native
		// initialisers unchanged.
		Assert.True(DvdRipperNative.postProcessingConfig == kernel.config && DvdRipperNative.recorderModule == kernel.module);
		kernel.Stop();
		Assert.Equal(0, CommonTormeraComponent.componentsCount);
	}

	[Fact]
	public void OperationalRegistersWithTheLoginAndClosingUnregisters()
	{
		Kernel kernel = new Kernel();
		string output = Output(kernel.Start);
		Assert.Contains(AutoRipTormeraComponent.Instance(), kernel.login.listeners);
		Assert.Contains("radio tab: Tormera operational", output);
		Assert.Contains("radio tab: failed recording jobs shown", output);
		output = Output(kernel.Stop);
		Assert.Empty(kernel.login.listeners);
		Assert.Contains("radio tab: Tormera closing", output);
	}

	[Fact]
	public void AccountChangeRefreshesTheFavourites()
	{
		Kernel kernel = new Kernel();
		kernel.Start();
		// Exactly one printed line is expected, so the account change does nothing else that
		// prints.
		Assert.Equal("radio tab: favourites refreshed" + Environment.NewLine, Output(kernel.login.ChangeAccount));
		kernel.Stop();
	}

	[Fact]
	public void RippingWrapperStartsTheRipperInEachMode()
	{
		Kernel kernel = new Kernel();
		ManagedManulaAddedStation station = new ManagedManulaAddedStation();
		station.StationId = 7;
		station.Name = "Jazz FM";
		IRippingWrapper wrapper = new RipManagerWrapper(kernel.manager, null, null).CreateRippingWrapper(station);
		string output = Output(() =>
		{
			wrapper.StartManual(true);
			wrapper.StartManual(false);
			wrapper.StartAutomatic();
			wrapper.StartRecordingTimer();
			wrapper.StartPlayOnly();
		});
		// Each entry is the RIPMODE and WRIPMODE the ripper prints after splitting the packed
		// value. For example, manual continuous gives 4 | 32 << 16 = 2097156, and manual single
		// differs only in its WRIPMODE of 64.
		string[] modes = { "4, WRIPMODE 32", "4, WRIPMODE 64", "1, WRIPMODE 64", "8, WRIPMODE 32", "4, WRIPMODE 128" };
		Assert.Equal(Array.ConvertAll(modes, mode => "ripper: started station Jazz FM (7), RIPMODE " + mode),
			output.Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries));
	}

	[Fact]
	public void StopRulesComeBackAsTheKernelSetThem()
	{
		Kernel kernel = new Kernel();
		kernel.config->stopIfTrackIsTooLong = true;
		kernel.config->stopIfTrackIsLongerThan = 900;
		kernel.Start();
		RippingContextConfig rules = new RippingContextConfig();
		Assert.Equal((true, 900, false), (rules.StopIfTrackIsTooLong, rules.StopIfTrackIsLongerThan, rules.StopIfStationIsFarEast));
		kernel.Stop();

		kernel = new Kernel();
		kernel.config->stopIfTrackIsLongerThan = 300;
		kernel.config->stopIfStationIsFarEast = true;
		kernel.Start();
		// The rules object was built under the first kernel, yet it reports the second kernel's
		// values. It therefore reads the current RSConfig on every access instead of keeping a
		// copy.
		Assert.Equal((false, 300, true), (rules.StopIfTrackIsTooLong, rules.StopIfTrackIsLongerThan, rules.StopIfStationIsFarEast));
		kernel.Stop();
	}

	[Fact]
	public void WishesTabGivesItsModelsAndTakesTheOpener()
	{
		Kernel kernel = new Kernel();
		string output = Output(kernel.Start);
		WishesTabBusinessLogic wishesTab = (WishesTabBusinessLogic)WishlistTormeraComponent.Instance().getWishesTabBusinessLogic();
		CWishesTabView* view = wishesTab.pMusicFinderTab->view;
		// The data model is the very object behind the tab view's GC handle.
		Assert.Same(GCHandle.FromIntPtr(view->wishesTab.handle).Target, wishesTab.getDataModel());
		Assert.Contains("wishes tab: media type updated", output);
		// The artist-browser model is the first listener the wishes tab adds to the wishlist
		// notifier.
		Assert.Same(kernel.notifier.listeners[0], wishesTab.getArtistBrowserDataModel());
		Assert.Contains("artist browser: initialised", output);
		wishesTab.setArtistBrowserOpener(this);
		Assert.Same(this, GCHandle.FromIntPtr(view->artistBrowser.handle).Target);
		Assert.False(wishesTab.hasSearchStarter());
		kernel.searchStarter = this;
		// hasSearchStarter asks the kernel on each call, so a starter set after start is counted.
		Assert.True(wishesTab.hasSearchStarter());
		kernel.Stop();

		kernel = new Kernel();
		kernel.config->skipArtistBrowserInitialization = true;
		output = Output(kernel.Start);
		// With initialisation skipped, the browser model is still added as the notifier's single
		// listener but prints nothing.
		Assert.Single(kernel.notifier.listeners);
		Assert.DoesNotContain("artist browser: initialised", output);
		kernel.Stop();
	}

	[Fact]
	public void HuntingStatusReachesTheMusicFinderTab()
	{
		Kernel kernel = new Kernel();
		kernel.Start();
		WishlistTormeraComponent.Instance().UpdateHuntingStatus(2, 14);
		CMusicFinderTab* tab = ((WishesTabBusinessLogic)WishlistTormeraComponent.Instance().getWishesTabBusinessLogic()).pMusicFinderTab;
		// The hunting state 2 and the count 14 land in the tab's huntingState and nrStations
		// fields.
		Assert.Equal((eHuntingState)2, tab->huntingState);
		Assert.Equal(14, tab->nrStations);
		kernel.Stop();
	}

	[Fact]
	public void WishlistLogicRefusesAMissingWishlist()
	{
		// A null wishlist is rejected at construction.
		Assert.Throws<ArgumentNullException>(() => new WishlistBusinessLogic(null));
	}
}
