/*
 * Builds the wish-tab logic on top of a native music-finder tab created elsewhere. The constructor
 * recovers the managed data model from a GCHandle stored in native memory and refreshes its media
 * type. It then builds the artist-browser data model and creates the status logic over the tab's
 * native wish list. setArtistBrowserOpener replaces the target of a second GCHandle slot in the
 * same native block.
 */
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
		/// <summary>
		/// The new data model is always subscribed to wishlist changes, but its Initialize call is
		/// skipped when Module1.SkipArtistBrowserInitialization returns true.
		/// </summary>
		private void InitArtistBrowser(ITormeraInterfaces tormeraInterfaces)
		{
			DataModelImpl dataModelImpl = new DataModelImpl(tormeraInterfaces);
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
			// Follows a pointer stored at a fixed byte offset inside the tab, then a further
			// offset, to reach the slot holding the handle; its target must be a
			// WishesTabDataModel or the cast throws.
			WishesTabHandle* wishesTabHandle = (WishesTabHandle*)(*(nint*)((byte*)pMusicFinderTab + 280) + 116);
			GCHandle gCHandle = (GCHandle)(*(nint*)wishesTabHandle);
            this.dataModel = (WishesTabDataModel)gCHandle.Target;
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
			return this.dataModel;
		}
		public virtual BelsaTra.ArtistBrowser.DataModelInterface getArtistBrowserDataModel()
		{
			return this.artistBrowserDataModelInterface;
		}
		public virtual unsafe void setArtistBrowserOpener(IArtistBrowserOpener artistBrowserOpener)
		{
			this.artistBrowserOpener = artistBrowserOpener;
			ArtistBrowserHandle* artistBrowserHandle = (ArtistBrowserHandle*)(*(nint*)((byte*)this.pMusicFinderTab + 280) + 124);
			GCHandle gCHandle = (GCHandle)(*(nint*)artistBrowserHandle);
			gCHandle.Target = artistBrowserOpener;
		}
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool hasSearchStarter()
		{
			return null != this.tormeraInterfaces.getSearchStarter();
		}
	}
}
