/*
 * Keeps a track's name, artist title, id and download sizes as plain values, with no check that
 * DownloadedSize stays within TotalSize. Dispose() takes the managed path and suppresses
 * finalization; the finalizer takes the native path.
 */
using ActionUtils;
using AutoRip;
using System;
using System.Runtime.InteropServices;

internal class ManagedSocialRadioTrack : ISocialRadioTrack, IDisposable
{
	protected string _name;
	protected string _artistTitle;
	protected int _id;
	protected int _downloadedSize;
	protected int _totalSize;
	public ManagedSocialRadioTrack()
	{
	}
	~ManagedSocialRadioTrack()
	{
		this.Dispose(false);
	}
	private void ReleaseResources()
	{
	}
	private void ReleaseNativeResources()
	{
	}
	public virtual string Name
	{
		get
		{
			return this._name;
		}
		set
		{
			this._name = value;
		}
	}
	public virtual string ArtistTitle
	{
		get
		{
			return this._artistTitle;
		}
		set
		{
			this._artistTitle = value;
		}
	}
	public virtual int Id
	{
		get
		{
			return this._id;
		}
		set
		{
			this._id = value;
		}
	}
	public virtual int DownloadedSize
	{
		get
		{
			return this._downloadedSize;
		}
		set
		{
			this._downloadedSize = value;
		}
	}
	public virtual int TotalSize
	{
		get
		{
			return this._totalSize;
		}
		set
		{
			this._totalSize = value;
		}
	}
	/// <summary>
	/// The two paths are exclusive: disposing releases only managed resources and returns early,
	/// and the finalizer path releases only native ones.
	/// </summary>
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
