// Stand-ins for the Wishlist component's native music-finder tab and the managed classes that belong to
// that GUI tab (wishes tab data model and status, artist browser). The tab lays itself out as
// WishesTabBusinessLogic reads it; what the real tab would show is printed.
using System;
using System.Runtime.InteropServices;
using CSharpUtils;
using ManagedInterfaces;
using Wishlist;

public struct IWishList
{
}

public enum eHuntingState
{
}

public struct CMultiDataListDlg
{
}

[StructLayout(LayoutKind.Explicit)]
public unsafe struct CMusicFinderTab
{
	[FieldOffset(0)]
	public IWishList wishList;
	[FieldOffset(8)]
	public eHuntingState huntingState;
	[FieldOffset(12)]
	public int nrStations;
	[FieldOffset(280)]
	public CWishesTabView* view;

	public static CMusicFinderTab* Create()
	{
		CMusicFinderTab* tab = (CMusicFinderTab*)NativeMemory.AllocZeroed((nuint)sizeof(CMusicFinderTab));
		tab->view = (CWishesTabView*)NativeMemory.AllocZeroed((nuint)sizeof(CWishesTabView));
		tab->view->wishesTab.handle = GCHandle.ToIntPtr(GCHandle.Alloc(new WishesTabDataModel()));
		tab->view->artistBrowser.handle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
		return tab;
	}
}

// the tab's view: a handle of its data model and one for the artist-browser opener
[StructLayout(LayoutKind.Explicit)]
public struct CWishesTabView
{
	[FieldOffset(116)]
	public WishesTabHandle wishesTab;
	[FieldOffset(124)]
	public ArtistBrowserHandle artistBrowser;
}

namespace CSharpUtils
{
	public struct WishesTabHandle
	{
		public IntPtr handle;
	}

	public struct ArtistBrowserHandle
	{
		public IntPtr handle;
	}
}

namespace Wishlist
{
	public class WishesTabDataModel : IWishesTabDataModel
	{
		public void UpdateMediaType()
		{
			Console.WriteLine("wishes tab: media type updated");
		}
	}

	public class WishesStatusBusinessLogic
	{
		private unsafe IWishList* wishList;
		private WishesTabDataModel dataModel;

		public unsafe WishesStatusBusinessLogic(IWishList* wishList, WishesTabDataModel dataModel)
		{
			this.wishList = wishList;
			this.dataModel = dataModel;
		}
	}
}

namespace BelsaTra.ArtistBrowser
{
	public interface DataModelInterface
	{
	}

	public class DataModelImpl : DataModelInterface, IWishlistChangesListener
	{
		private ITormeraInterfaces tormeraInterfaces;

		public DataModelImpl(ITormeraInterfaces tormeraInterfaces)
		{
			this.tormeraInterfaces = tormeraInterfaces;
		}

		public void Initialize()
		{
			Console.WriteLine("artist browser: initialised");
		}
	}
}
