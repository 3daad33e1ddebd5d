using ManagedInterfaces;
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
		public virtual void getInterfaces(InterfacesCollector collector)
		{
			collector.setWishlistBussinessLogic(this.wishlistBusinessLogic);
		}
		public virtual IComponentThreadSafeOperations getComponentThreadSafeOperations()
		{
			IComponentThreadSafeOperations result = null;
			return result;
		}
		public IWishesTabBusinessLogic getWishesTabBusinessLogic()
		{
			IWishesTabBusinessLogic result = this.wishesTabBusinessLogic;
			return result;
		}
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
