/*
 * Contracts between the kernel and its components. A component is initialised with settings, adds
 * the interfaces it offers to a shared collector, has its business logic wired to the kernel's
 * interfaces, receives the operational and closing notices, and is finally uninitialised. Settings
 * expose native config, module info and translatable strings as raw pointers. The kernel's
 * interfaces give the actions master, login, wishlist notifier, features validator, native manager
 * and search starter.
 */
using System;
using ActionUtils;

namespace ManagedInterfaces
{
	public enum ETormeraNotifications
	{
		TormeraIsOperational,
		TormeraIsClosing
	}
	public interface ITormeraComponent
	{
		void initializeComponent(ITormeraSettings tormeraSettings);
		void getInterfaces(InterfacesCollector collector);
		bool initializeBussinessLogic(ITormeraInterfaces tormeraInterfaces, bool appWasStartedByICE);
		/// <summary>
		/// Receives one of the two ETormeraNotifications values. In the tests, the AutoRip
		/// component is registered with the login after start and unregistered after stop.
		/// </summary>
		void onNotificationFromKernel(ETormeraNotifications notification);
		void uninitializeComponent();
		IComponentThreadSafeOperations getComponentThreadSafeOperations();
	}
	public interface ITormeraSettings
	{
		/// <summary>
		/// These are raw pointers to native blocks, which callers read as RSConfig, CRSModule and
		/// CTranslatableStrings.
		/// </summary>
		IntPtr getUnmanagedRSConfig();
		IntPtr getUnmanagedModuleInfo();
		IntPtr getTranslatableStrings();
		void SetLanguageInDll(int language);
	}
	/// <summary>
	/// Holds at most one wishlist logic and one media detector. Each setter replaces the earlier
	/// value, and each getter returns null until its setter has run.
	/// </summary>
	public class InterfacesCollector
	{
		private WishlistBusinessLogicInterface wishlistBussinessLogic;
		private IMediaDetector mediaDetector;
		public void setWishlistBussinessLogic(WishlistBusinessLogicInterface wishlistBussinessLogic)
		{
			this.wishlistBussinessLogic = wishlistBussinessLogic;
		}
		public WishlistBusinessLogicInterface getWishlistBussinessLogic()
		{
			return this.wishlistBussinessLogic;
		}
		public void setMediaDetector(IMediaDetector mediaDetector)
		{
			this.mediaDetector = mediaDetector;
		}
		public IMediaDetector getMediaDetector()
		{
			return this.mediaDetector;
		}
	}
	public interface ITormeraInterfaces
	{
		ITormeraActionsMaster getTormeraActionsMaster();
		ITormeraLogin getTormeraLogin();
		IWishlistChangesNotifier getWishlistChangesNotifier();
		IFeaturesValidator getFeaturesValidator();
		IntPtr getTormeraManager();
		ISearchStarter getSearchStarter();
	}
	public interface ITormeraLogin
	{
		/// <summary>
		/// Registered listeners receive onAccountChanged. In the tests, an account change through
		/// the login refreshes the radio favourites.
		/// </summary>
		void RegisterAccountChangesListener(ITormeraAccountChangesListener listener);
		void UnregisterAccountChangesListener(ITormeraAccountChangesListener listener);
	}
	public interface ITormeraAccountChangesListener
	{
		void onAccountChanged(ITormeraLoginAccount newAccount, bool keepSyncData);
	}
	public interface ITormeraLoginAccount
	{
	}
	public interface IWishlistChangesNotifier
	{
		void AddListener(IWishlistChangesListener listener);
	}
	public interface IWishlistChangesListener
	{
	}
	public interface ISearchStarter
	{
	}
	public interface IComponentThreadSafeOperations
	{
	}
	public interface IFeaturesValidator
	{
	}
	public interface ICommandLineExecutor
	{
	}
	public interface WishlistBusinessLogicInterface
	{
	}
	public interface IWishesTabBusinessLogic
	{
		IWishesTabDataModel getDataModel();
		BelsaTra.ArtistBrowser.DataModelInterface getArtistBrowserDataModel();
		void setArtistBrowserOpener(IArtistBrowserOpener artistBrowserOpener);
		/// <summary>
		/// The tests see this turn true when a search starter is set on the kernel after start, so
		/// the answer is not fixed when the component initialises.
		/// </summary>
		bool hasSearchStarter();
	}
	public interface IWishesTabDataModel
	{
	}
	public interface IArtistBrowserOpener
	{
	}
}

namespace ActionUtils
{
	public interface ITormeraActionsMaster
	{
	}
}

namespace Utils
{
	public enum ECommandType
	{
		CMDREC_UNDEFINED
	}
}
