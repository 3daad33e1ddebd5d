/*
 * Owns the native music-finder tab and the wishlist logic as one lazily created instance.
 * initializeComponent joins the shared setup, creates the tab and wraps its wish list.
 * getInterfaces publishes that logic, so called earlier it would hand out null.
 * initializeBussinessLogic builds the wish-tab logic over the same tab. uninitializeComponent
 * disposes the wishlist logic before leaving the shared setup.
 */
using ManagedInterfaces;
using System;
using System.Runtime.InteropServices;
using TormeraComponents;
namespace Wishlist
{
	public class WishlistTormeraComponent : ITormeraComponent, ICommandLineExecutor
	{
		private WishlistBusinessLogicInterface wishlistBusinessLogic;
		private static WishlistTormeraComponent theComponent;
		private WishesTabBusinessLogic wishesTabBusinessLogic;
		private unsafe CMusicFinderTab* m_pMusicFinderTab;
		private IFeaturesValidator featuresValidator;
		public static WishlistTormeraComponent Instance()
		{
			if (null == WishlistTormeraComponent.theComponent)
			{
				WishlistTormeraComponent.theComponent = new WishlistTormeraComponent();
			}
			return WishlistTormeraComponent.theComponent;
		}
		public virtual unsafe void initializeComponent(ITormeraSettings tormeraSettings)
		{
			CommonTormeraComponent.InitializeComponent(tormeraSettings);
			this.m_pMusicFinderTab = CMusicFinderTab.Create();
			// Passes the address of the wishList field inside the native tab, so the logic works
			// on the tab's own list rather than a copy.
			this.wishlistBusinessLogic = new WishlistBusinessLogic(&this.m_pMusicFinderTab->wishList);
		}
		public virtual void getInterfaces(InterfacesCollector collector)
		{
			collector.setWishlistBussinessLogic(this.wishlistBusinessLogic);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool initializeBussinessLogic(ITormeraInterfaces tormeraInterfaces, [MarshalAs(UnmanagedType.U1)] bool appWasStartedByICE)
		{
			this.featuresValidator = tormeraInterfaces.getFeaturesValidator();
			this.wishesTabBusinessLogic = new WishesTabBusinessLogic(tormeraInterfaces, this.m_pMusicFinderTab);
			return true;
		}
		public virtual void onNotificationFromKernel(ETormeraNotifications notification)
		{
		}
		public virtual void uninitializeComponent()
		{
			IDisposable disposable = this.wishlistBusinessLogic as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
			CommonTormeraComponent.UninitializeComponent();
		}
		public virtual IComponentThreadSafeOperations getComponentThreadSafeOperations()
		{
			return null;
		}
		public IWishesTabBusinessLogic getWishesTabBusinessLogic()
		{
			return this.wishesTabBusinessLogic;
		}
		/// <summary>
		/// Does nothing until initializeComponent has created the tab; iConnectState is cast
		/// directly to eHuntingState with no range check.
		/// </summary>
		public unsafe void UpdateHuntingStatus(int iConnectState, int iNrStations)
		{
			if (null != this.m_pMusicFinderTab)
			{
				Module1.SetHuntingState(this.m_pMusicFinderTab, (eHuntingState)iConnectState, iNrStations);
			}
		}
		private unsafe WishlistTormeraComponent()
		{
			this.wishlistBusinessLogic = null;
			this.m_pMusicFinderTab = null;
			this.featuresValidator = null;
		}
	}
}
