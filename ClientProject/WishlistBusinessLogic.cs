/*
 * Wraps a native wish list pointer that must be non-null, or construction throws
 * ArgumentNullException. Both disposal paths end in ReleaseNativeResources: Dispose() reaches it
 * through ReleaseResources and suppresses finalization, and the finalizer calls it directly.
 */
using ActionUtils;
using ManagedInterfaces;
using BelsaTra.ArtistBrowser;
using System;
using System.Runtime.InteropServices;
using Wishlist;

internal class WishlistBusinessLogic : WishlistBusinessLogicInterface, IDisposable
{
	private unsafe IWishList* wishlist;
	/// <summary>
	/// Since the constructor rejects null, this returns true for every constructed instance.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	private unsafe bool IsModifyWishlistAllowed()
	{
		return null != this.wishlist;
	}
	public unsafe WishlistBusinessLogic(IWishList* wishlist)
	{
		this.wishlist = wishlist;
		if (null == wishlist)
		{
			throw new ArgumentNullException("Parameter IWishList in WishlistBusinessLogic constructor must be NOT NULL!");
		}
	}
	~WishlistBusinessLogic()
	{
		this.Dispose(false);
	}
	private void ReleaseResources()
	{
		this.ReleaseNativeResources();
	}
	private void ReleaseNativeResources()
	{
	}
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			this.ReleaseResources();
			return;
		}
		this.ReleaseNativeResources();
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
}
