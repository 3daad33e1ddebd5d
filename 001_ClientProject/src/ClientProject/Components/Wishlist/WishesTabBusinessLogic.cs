using ActionUtils;
using CSharpUtils;
using ManagedInterfaces;
using BelsaTra.ArtistBrowser;
using System;
using System.Runtime.InteropServices;
namespace Wishlist
{
	internal class WishesTabBusinessLogic : IWishesTabBusinessLogic
	{
		private BelsaTra.ArtistBrowser.DataModelInterface artistBrowserDataModelInterface;
		public unsafe CMusicFinderTab* pMusicFinderTab;
		public WishesStatusBusinessLogic statusBusinessLogic;
        public WishesTabDataModel dataModel;
		public unsafe CMultiDataListDlg* m_pMultiWishDlg;
		private IFeaturesValidator featuresValidator;
		private IArtistBrowserOpener artistBrowserOpener;
		private unsafe ITormeraManager* pTormeraManager;
		private ITormeraInterfaces tormeraInterfaces;
		private void InitArtistBrowser(ITormeraInterfaces tormeraInterfaces)
		{
			DataModelImpl dataModelImpl = null;
			dataModelImpl = new DataModelImpl(tormeraInterfaces);
			tormeraInterfaces.getWishlistChangesNotifier().AddListener(dataModelImpl);
			if (!Module1.SkipArtistBrowserInitialization())
			{
				dataModelImpl.Initialize();
			}
			this.artistBrowserDataModelInterface = dataModelImpl;
		}
		public unsafe WishesTabBusinessLogic(ITormeraInterfaces tormeraInterfaces, CMusicFinderTab* pMusicFinderTab)
		{
			this.artistBrowserDataModelInterface = null;
			this.tormeraInterfaces = tormeraInterfaces;
			this.pMusicFinderTab = pMusicFinderTab;
			WishesTabDataModel dataModel;
			WishesTabHandle* wishesTabHandle = (WishesTabHandle*)(*(nint*)((byte*)pMusicFinderTab + 280) + 116);
			IntPtr intPtr = new IntPtr(*(nint*)wishesTabHandle);
			GCHandle gCHandle = (GCHandle)intPtr;
			dataModel = (WishesTabDataModel)gCHandle.Target;
            this.dataModel = dataModel;
			this.dataModel.UpdateMediaType();
			this.InitArtistBrowser(tormeraInterfaces);
			this.featuresValidator = tormeraInterfaces.getFeaturesValidator();
			this.artistBrowserOpener = null;
			IntPtr tormeraManager = tormeraInterfaces.getTormeraManager();
			this.pTormeraManager = (ITormeraManager*)tormeraManager.ToPointer();
            this.statusBusinessLogic = new WishesStatusBusinessLogic(&this.pMusicFinderTab->wishList, this.dataModel);
            this.m_pMultiWishDlg = null;
        }
		public virtual IWishesTabDataModel getDataModel()
		{
			IWishesTabDataModel result = this.dataModel;
			return result;
		}
		public virtual BelsaTra.ArtistBrowser.DataModelInterface getArtistBrowserDataModel()
		{
			BelsaTra.ArtistBrowser.DataModelInterface result = this.artistBrowserDataModelInterface;
			return result;
		}
		public virtual unsafe void setArtistBrowserOpener(IArtistBrowserOpener artistBrowserOpener)
		{
			this.artistBrowserOpener = artistBrowserOpener;
			ArtistBrowserHandle* artistBrowserHandle = (ArtistBrowserHandle*)(*(nint*)((byte*)this.pMusicFinderTab + 280) + 124);
			IntPtr intPtr = new IntPtr(*(nint*)artistBrowserHandle);
			GCHandle gCHandle = (GCHandle)intPtr;
			gCHandle.Target = artistBrowserOpener;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool hasSearchStarter()
		{
			int result;
			if (null != this.tormeraInterfaces.getSearchStarter())
			{
				result = 1;
			}
			else
			{
				result = 0;
			}
			return result != 0;
		}
	}
}
